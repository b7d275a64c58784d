/*
 * Copies a domain Matricula into a matricula row, turning the student code and SeqMatricula into
 * text with ToString. apuracao_faltas and status_matricula are left null, and a null argument
 * throws.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.IoC;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public class MatriculaFactory
    {
        public static MatriculaDataModel Create(Matricula matricula)
        {
            return new MatriculaDataModel()
            {
                CodigoAluno = matricula.CodigoAluno.ToString(),
                AnoTurma = matricula.AnoTurma,
                DataAlteracao = matricula.DataAlteracao,
                Matricula = matricula.SeqMatricula.ToString(),
                SemestreTurma = matricula.SemestreTurma,
                SeqTurma = matricula.SeqTurma
            };
        }
    }
}
