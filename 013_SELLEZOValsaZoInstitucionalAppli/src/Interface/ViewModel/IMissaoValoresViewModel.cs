/*
 * Contract combining ISMCViewModel with INotifyPropertyChanged whose only member is a get/set
 * MissaoModel property named MissaoValores.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System.ComponentModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IMissaoValoresViewModel : ISMCViewModel, INotifyPropertyChanged
    {

        #region PROPRIEDADES

        MissaoModel MissaoValores { get; set; }

        #endregion

    }
}
