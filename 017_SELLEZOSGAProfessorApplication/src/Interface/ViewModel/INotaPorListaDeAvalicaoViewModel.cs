/*
 * Bindable contract for one AlunoCorrente within a TurmaSelecionada, holding an observable
 * NotaViewModel list and a concrete Xamarin.Forms save Command that supports ChangeCanExecute.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface INotaPorListaDeAvalicaoViewModel : ISMCViewModel, INotifyPropertyChanged
    {
        TurmaViewModel TurmaSelecionada { get; set; }
        AlunoViewModel AlunoCorrente { get; set; }
        Command SalvarCommand { get; }
        ObservableCollection<NotaViewModel> ListaAvaliacao { get; set; }
    }
}
