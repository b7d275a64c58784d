/*
 * Bindable contract that holds an IChamadaTurmaViewModel and the selected AlunoViewModel, and
 * exposes ModoVisualizacaoCommand and EnviarDiarioCommand as read-only ICommand properties.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IChamadaListViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        IChamadaTurmaViewModel ChamadaTurma { get; set; }
        AlunoViewModel AlunoSelecionado { get; set; }

        ICommand ModoVisualizacaoCommand { get; }
        ICommand EnviarDiarioCommand { get; }
    }
}
