/*
 * Bindable contract exposing one settable AulaFrequenciaApuracaoViewModel, the same type that
 * IApuracaoFrequenciaListViewModel holds.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface ILocalAulaViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        AulaFrequenciaApuracaoViewModel AulaFrequencia { get; set; }
    }
}
