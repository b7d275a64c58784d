/*
 * Pairs a class with a grade entry; its plain properties raise no change notifications.
 */
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    public class TurmaGradeViewModel : ITurmaGradeViewModel
    {
        public GradeViewModel Grade { get; set; }
        public TurmaViewModel Turma { get; set; }
    }
}
