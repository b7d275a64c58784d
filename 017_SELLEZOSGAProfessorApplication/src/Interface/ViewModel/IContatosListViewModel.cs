/*
 * Bindable contract pairing a selected TurmaViewModel and AlunoViewModel with three read-only
 * commands: SelecionarTodosCommand, FecharCommand and SalvarCommand. It combines ISMCViewModel
 * with INotifyPropertyChanged so views can bind to it.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    /// <summary>
    /// Define as propriedades de ContatosListViewModel
    /// </summary>
    public interface IContatosListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaViewModel TurmaSelecionada { get; set; }

        AlunoViewModel AlunoSelecionado { get; set; }

        ICommand SelecionarTodosCommand { get; }

        ICommand FecharCommand { get; }

        ICommand SalvarCommand { get; }
    }
}
