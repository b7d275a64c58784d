/*
 * Plain pair of a TurmaViewModel and a concrete GradeViewModel, not IGradeViewModel, without
 * change notification.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;

namespace SELLEZO.SGAProfessor.Application.Interface.ViewModel
{
    public interface ITurmaGradeViewModel
    {
        TurmaViewModel Turma { get; set; }
        GradeViewModel Grade { get; set; }
    }
}
