/*
 * Bindable contract keeping sent and received MensagemViewModel items in two separate observable
 * collections, each with its own selected item, alongside the selected TurmaViewModel and
 * read-only EditorCommand and DeletarCommand.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IHistoricoMensagensViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaViewModel TurmaSelecionada { get; set; }
        MensagemViewModel MensagemEnviadaSelecionada { get; set; }
        MensagemViewModel MensagemRecebidaSelecionada { get; set; }

        ICommand EditorCommand { get; }

        ICommand DeletarCommand { get; }

        ObservableCollection<MensagemViewModel> MensagensEnviadas { get; set; }
        ObservableCollection<MensagemViewModel> MensagensRecebidas { get; set; }
    }
}
