/*
 * Contract combining ISMCViewModel with INotifyPropertyChanged whose only member is a get/set
 * ReitorModel property named Reitor.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System.ComponentModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IReitoriaViewModel :ISMCViewModel, INotifyPropertyChanged
    {

        #region PROPRIEDADES

        ReitorModel Reitor { get; set; }

        #endregion


    }
}
