/*
 * SQLite row for table institucionalimagem: inherited id, date and image, plus a content type and
 * an image key.
 */
using SQLite;
using System;

namespace SELLEZO.ValsaZo.Institucional.Repository.DataModel
{
    [Table("institucionalimagem")]
    public class InstitucionalImagem : DataModelBase
    {
        [Column("tipo_info")]
        public String TipoInfo { get; set; }

        [Column("imagem_info")]
        public string ImagemInfo { get; set; }
        
    }
}
