/*
 * Maps the matricula table: a student's enrolment in a class, keyed by seq_turma, year and
 * semester plus cod_aluno. MatriculaFactory fills it from the domain Matricula and turns the
 * numeric student and enrolment codes into text.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("matricula")]
    public class MatriculaDataModel : DataModelBase
    {
        [Column("seq_turma")]
        public long SeqTurma { get; set; }

        [Column("ano_turma")]
        public int AnoTurma { get; set; }

        [Column("sem_turma")]
        public int SemestreTurma { get; set; }



        [Column("cod_aluno")]
        public string CodigoAluno { get; set; }

        [Column("seq_matricula")]
        public string Matricula { get; set; } //Codigo da matricula

        [Column("apuracao_faltas")]
        public string Faltas { get; set; }

        [Column("status_matricula")]
        public string StatusMatricula { get; set; }


    }
}
