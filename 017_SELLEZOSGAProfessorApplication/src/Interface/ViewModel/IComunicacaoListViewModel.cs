/*
 * Bindable contract exposing an observable TurmaViewModel collection, a settable TurmaSelecionada
 * for one entry and a read-only ForceRefreshCommand.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IComunicacaoListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaViewModel TurmaSelecionada { get; set; }

        ObservableCollection<TurmaViewModel> Turmas { get; set; }

        ICommand ForceRefreshCommand { get; }
    }
}
