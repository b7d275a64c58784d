/*
 * Bindable view-model contract that pairs the selected TurmaViewModel with an observable
 * AlunoViewModel list and exposes five read-only ICommand members for the screen.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IApuracaoListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaViewModel TurmaSelecionada { get; set; }
        ObservableCollection<AlunoViewModel> ListaAlunos { get; set; }
        Task AlterarAvaliacao(AvaliacaoViewModel avaliacao);
        ICommand FecharDiarioCommand { get; }
        ICommand AtualizarEADCommand { get; }
        ICommand CadastroDeAvaliacaoCommand { get; }
        /// <summary>
        /// ExcluirAvaliacao returns void, so callers cannot await it, unlike AlterarAvaliacao and
        /// AtualizarListaDeApuracao, which both return Task.
        /// </summary>
        void ExcluirAvaliacao(int seqAvaliacao);
        ICommand MostraAvaliacaoCommand { get; }
        ICommand MostraAlunosCommand { get; }

        Task AtualizarListaDeApuracao();
    }
}
