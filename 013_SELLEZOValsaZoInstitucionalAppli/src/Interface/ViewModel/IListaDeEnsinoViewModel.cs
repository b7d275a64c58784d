/*
 * Contract for an ISMCViewModel that also exposes PropertyChanged and carries one settable Ensino
 * property.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System.ComponentModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IListaDeEnsinoViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        #region PROPRIEDADES

        /// <summary>
        /// Same type that IInstitucionalAppService.RecuperarEnsino returns, so its result can be
        /// assigned here directly.
        /// </summary>
        EnsinoViewModel Ensino { get; set; }
        #endregion
    }
}
