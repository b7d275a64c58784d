/*
 * Bindable contract with no data properties, exposing four read-only ICommand members whose names
 * begin with Visualizacao.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IHomeViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        ICommand VisualizacaoNotasCommand { get; }
        ICommand VisualizacaoFrequenciasCommand { get; }
        ICommand VisualizacaoLoginCommand { get; }

        ICommand VisualizacaoComunicacaoCommand { get; }

    }
}
