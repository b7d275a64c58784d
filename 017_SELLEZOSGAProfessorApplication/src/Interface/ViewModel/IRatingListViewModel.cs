/*
 * Bindable contract carrying an AulaFrequenciaViewModel and the TurmaNomeDisciplina display string
 * also found on IAulasTurmaListViewModel.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IRatingListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        AulaFrequenciaViewModel AulaFrequencia { get; set; }
        string TurmaNomeDisciplina { get; set; }
    }
}
