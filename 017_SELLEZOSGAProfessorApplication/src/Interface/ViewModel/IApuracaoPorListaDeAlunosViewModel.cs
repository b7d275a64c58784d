/*
 * Bindable contract holding the selected AvaliacaoViewModel and TurmaViewModel, an observable
 * NotaViewModel list and a save command.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
	public interface IApuracaoPorListaDeAlunosViewModel : ISMCViewModel, INotifyPropertyChanged
	{
		AvaliacaoViewModel AvaliacaoSelecionada { get; set; }
		TurmaViewModel TurmaSelecionada { get; set; }
		ObservableCollection<NotaViewModel> ListaAvaliacao { get; set; }
        /// <summary>
        /// Typed as the concrete Xamarin.Forms Command rather than ICommand, so callers can call
        /// ChangeCanExecute on it.
        /// </summary>
        Command SalvarCommand { get; }
        /// <summary>
        /// A plain List, so adding or removing items raises no collection-change notice to bound
        /// views.
        /// </summary>
        List<AlunoViewModel> ListaAlunos { get; set; }
    }
}
