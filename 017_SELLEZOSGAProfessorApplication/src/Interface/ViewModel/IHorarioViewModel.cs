/*
 * Plain contract for an entry with a code, an hour string, an Id, a selection flag and nested
 * IGradeViewModel items.
 */
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface IHorarioViewModel
    {
        string CodigoHorario { get; set; }
        string Hora { get; set; }
        int Id { get; set; }
        bool EhSelecionado { get; set; }
        ObservableCollection<IGradeViewModel> Grades { get; set; }
    }
}
