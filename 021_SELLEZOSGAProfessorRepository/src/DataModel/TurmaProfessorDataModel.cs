/*
 * Maps the turma_prof table, which links a class by seq_turma, year and semester to a teacher
 * code. TurmaDataModelFactory.CreateTurmaProfessor builds it from a Turma.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("turma_prof")]
    public class TurmaProfessorDataModel : DataModelBase
    {
        [Column("seq_turma")]
        public long SeqTurma { get; set; }

        [Column("ano_turma")]
        public int AnoTurma { get; set; }

        [Column("sem_turma")]
        public int SemestreTurma { get; set; }

        [Column("cod_prof")]
        public string CodigoProfessor { get; set; }
    }
}
