/*
 * Bindable contract holding an observable TurmaFrequenciaViewModel collection and a settable
 * SelectedItem of the same type.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IFrequenciaTurmaListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaFrequenciaViewModel SelectedItem { get; set; }

        ObservableCollection<TurmaFrequenciaViewModel> Items { get; set; }
    }
}
