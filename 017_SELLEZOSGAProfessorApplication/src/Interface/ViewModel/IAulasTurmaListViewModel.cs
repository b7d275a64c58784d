/*
 * Bindable contract exposing the selected TurmaFrequenciaViewModel and a settable
 * TurmaNomeDisciplina display string.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IAulasTurmaListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaFrequenciaViewModel TurmaSelecionada { get; set; }
        string TurmaNomeDisciplina { get; set; }
    }
}
