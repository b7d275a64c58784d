/*
 * Maps the grade table, which ties a cod_grade to a class (seq_turma, year, semester), a teacher
 * code and a day. Rows in grade_horario link the same cod_grade to time slots.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;
using System;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("grade")]
    public class GradeDataModel : DataModelBase
    {
        [Column("cod_grade")]
        public string CodigoGrade { get; set; }

        [Column("seq_turma")]
        public long SeqTurma { get; set; }

        [Column("ano_turma")]
        public int AnoTurma { get; set; }

        [Column("sem_turma")]
        public int SemestreTurma { get; set; }


        [Column("cod_prof")]
        public string CodigoProfessor { get; set; }

        [Column("dia")]
        public DateTime Dia { get; set; }
    }
}
