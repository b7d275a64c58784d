/*
 * Splits one domain Turma into two rows. Create fills the turma row with the class's names and
 * codes, and CreateTurmaProfessor fills the turma_prof row that links the same seq_turma, year and
 * semester to the teacher. Both leave Id and DataAlteracao at their defaults and throw on a null
 * argument.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.IoC;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public class TurmaDataModelFactory
    {
        public static TurmaDataModel Create(Turma model)
        {

            return new TurmaDataModel()
            {
                SeqTurma = model.SeqTurma,
                AnoTurma = model.AnoTurma,
                SemestreTurma = model.SemestreTurma,
                NomeDisciplina = model.NomeDisciplina,
                DescricaoTurno = model.DescricaoTurno,
                CodigoCursoUnidade = model.CodigoCursoUnidade,
                NomeCurso = model.NomeCurso,
                NomeUnidade = model.NomeUnidade,
                CodigoTurmaFormatado = model.CodigoTurmaFormatado,
                Codigo = model.Codigo,
                Turno = model.Turno
            };
        }

        /// <summary>
        /// Uses the same three key fields as Create, and those shared fields are what tie this row
        /// to the turma row.
        /// </summary>
        public static TurmaProfessorDataModel CreateTurmaProfessor(Turma model)
        {

            return new TurmaProfessorDataModel()
            {
                SeqTurma = model.SeqTurma,
                AnoTurma = model.AnoTurma,
                SemestreTurma = model.SemestreTurma,
                CodigoProfessor = model.CodigoProfessor
            };
        }

    }
}
