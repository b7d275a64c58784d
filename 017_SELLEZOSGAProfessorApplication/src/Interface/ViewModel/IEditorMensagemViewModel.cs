/*
 * Bindable contract holding the selected TurmaViewModel and four read-only commands;
 * DispararMensagemCommand and DispararEmailCommand also appear on IVisualizarMensagemViewModel.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IEditorMensagemViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaViewModel TurmaSelecionada { get; set; }

        ICommand EnviarCommand { get; }
        ICommand EmailSelectionCommand { get; }

        ICommand DispararMensagemCommand { get;  }

        ICommand DispararEmailCommand { get; }
    }
}
