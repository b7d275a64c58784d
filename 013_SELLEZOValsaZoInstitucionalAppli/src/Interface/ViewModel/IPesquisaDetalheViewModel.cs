/*
 * Contract for an ISMCViewModel that also exposes PropertyChanged and holds one settable
 * PesquisaDetalheViewModel.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using System.ComponentModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IPesquisaDetalheViewModel : ISMCViewModel, INotifyPropertyChanged
    {

        #region PROPRIEDADES

        /// <summary>
        /// Same type that RecuperarPesquisa returns, so its awaited result can be assigned here
        /// directly.
        /// </summary>
        PesquisaDetalheViewModel Pesquisa { get; set; }

        #endregion

    }
}
