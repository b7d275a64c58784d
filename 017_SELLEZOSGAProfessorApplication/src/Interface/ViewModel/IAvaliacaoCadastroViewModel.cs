/*
 * Bindable contract carrying the TurmaViewModel and AvaliacaoViewModel that a screen works on;
 * both are settable, so a caller can pass them in.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.ComponentModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IAvaliacaoCadastroViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaViewModel TurmaSelecionada { get; set; }
        AvaliacaoViewModel AvaliacaoSelecionada { get; set; }
    }
}
