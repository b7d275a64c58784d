/*
 * Contract combining ISMCViewModel with INotifyPropertyChanged whose only member is a get/set
 * UnidadeViewModel property named UnidadeDetalhe.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System.ComponentModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IUnidadeDetalheViewModel : ISMCViewModel, INotifyPropertyChanged
    {

        #region PROPRIEDADES

        UnidadeViewModel UnidadeDetalhe { get; set; }

        #endregion

    }
}
