/*
 * SQLite row for table institucional, holding one content's JSON text per tipo_info along with the
 * inherited id, date and image.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SELLEZO.ValsaZo.Institucional.Repository.DataModel;
using SQLite;

namespace SELLEZO.ValsaZo.Institucional.Repository.Model
{
    [Table("institucional")]
    public class InstitucionalDataModel : DataModelBase
    {
        [Column("json")]
        public string Json { get; set; }

        [Column("tipo_info")]
        public string TipoInfo { get; set; }
    }
}
