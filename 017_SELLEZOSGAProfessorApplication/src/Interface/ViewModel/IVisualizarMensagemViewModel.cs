/*
 * Bindable contract holding the current IMensagemViewModel and the selected TurmaViewModel with
 * five read-only commands; MensagemAtual is typed by interface, unlike the concrete
 * MensagemViewModel in IHistoricoMensagensViewModel.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IVisualizarMensagemViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        IMensagemViewModel MensagemAtual { get; set; }
        TurmaViewModel TurmaSelecionada { get; set; }

        ICommand DeleteCommand { get; }
        ICommand ResponderCommand { get; }
        ICommand EncaminharCommand { get; }

        ICommand DispararMensagemCommand { get; }

        ICommand DispararEmailCommand { get; }
    }
}
