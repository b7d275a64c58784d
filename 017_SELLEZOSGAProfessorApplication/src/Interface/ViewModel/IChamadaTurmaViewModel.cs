/*
 * Validatable model (ISMCModelValidation) carrying a TurmaViewModel, Dia and Horario strings, two
 * boolean flags and an observable IHorarioViewModel collection.
 */
using SELLEZO.Framework.Mobile.UI.Validation.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IChamadaTurmaViewModel : ISMCModelValidation
    {
        bool EhExibirLista { get; set; }
        bool EhPadraoTodosPresentes { get; set; }
        string Dia { get; set; }
        string Horario { get; set; }
        TurmaViewModel Turma { get; set; }
        ObservableCollection<IHorarioViewModel> Horarios { get; set; }
        /// <summary>
        /// Settable apart from Horarios; nothing in this contract ties it to the EhSelecionado
        /// flags of those entries.
        /// </summary>
        int TotalHorariosSelecionados { get; set; }
    }
}
