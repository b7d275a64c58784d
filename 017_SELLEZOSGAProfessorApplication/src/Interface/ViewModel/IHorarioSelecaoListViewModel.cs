/*
 * Bindable contract combining an observable IHorarioViewModel collection, its selected entry and
 * an ITurmaGradeViewModel with four read-only commands.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IHorarioSelecaoListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        ObservableCollection<IHorarioViewModel> Horarios { get; set; }
        IHorarioViewModel HorarioSelecionado { get; set; }
        ITurmaGradeViewModel TurmaGradeSelecionada { get; set; }

        /// <summary>
        /// Sits beside the per-entry EhSelecionado flags of IHorarioViewModel; this contract does
        /// not fix how the two interact.
        /// </summary>
        ICommand SelecionarTodosCommand { get; }

        ICommand FazerChamadaCommand { get; }

        ICommand ExibirListaCommand { get; }

        ICommand PadraoTodosPresentesCommand { get; }


    }
}
