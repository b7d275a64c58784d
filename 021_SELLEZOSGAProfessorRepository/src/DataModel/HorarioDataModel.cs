/*
 * Maps the horario table: a time slot code and its time, which is kept as text rather than a
 * DateTime.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("horario")]
    public class HorarioDataModel : DataModelBase
    {
        [Column("cod_horario")]
        public string CodigoHorario { get; set; }

        [Column("hora")]
        public string Hora { get; set; }
    }
}
