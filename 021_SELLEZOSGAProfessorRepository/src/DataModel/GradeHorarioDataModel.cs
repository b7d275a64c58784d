/*
 * Join table that links a grade by cod_grade to a horario by cod_horario, so one grade can have
 * many times.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("grade_horario")]
    public class GradeHorarioDataModel : DataModelBase
    {
        [Column("cod_grade")]
        public string CodigoGrade { get; set; }

        [Column("cod_horario")]
        public string CodigoHorario { get; set; }
    }
}
