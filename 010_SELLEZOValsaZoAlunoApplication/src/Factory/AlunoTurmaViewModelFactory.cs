/*
 * Copies one class-enrolment record from the service layer into its view model, field by field:
 * discipline name, absences, approval percentage, total classes and the absence-rectification
 * flag.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class AlunoTurmaViewModelFactory
    {
        public static AlunoTurmaViewModel Create(this AlunoTurma alunoTurma)
        {
            // A null record gives an empty view model, not null, so a caller binding to the result
            // always gets an object.
            if (alunoTurma != null)
            {
                return new AlunoTurmaViewModel
                {
                    NomeDisciplina = alunoTurma?.NomeDisciplina,
                    Faltas = alunoTurma.Faltas,
                    PercentualAprovacao = alunoTurma.PercentualAprovacao,
                    TotalAulas = alunoTurma.TotalAulas,
                    ExibirRetificacaoDeFaltas = alunoTurma.ExibirRetificacaoDeFaltas,
                };
            }
            else
            {
                return new AlunoTurmaViewModel();
            }
        }

    }
}
