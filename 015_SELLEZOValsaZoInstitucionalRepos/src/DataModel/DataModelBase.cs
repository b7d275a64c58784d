using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;
using System;

namespace SELLEZO.ValsaZo.Institucional.Repository.DataModel
{
    /// <summary>
    /// Shared columns: an auto-increment id that UpdateAsync uses to find the row, the change date,
    /// and the image text.
    /// </summary>
    public class DataModelBase : IDataModel
    {

        /// <summary>
        /// Código sequencial de identificação automática
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("id")]
        public int Id { get; set; }

        /// <summary>
        /// Data de alteração dos dados
        /// </summary>
        [Column("dt_alteracao")]
        public DateTime DataAlteracao { get; set; }

        /// <summary>
        /// Emptied rather than deleted when content changes.
        /// </summary>
        [Column("imagem")]
        public string Imagem { get; set; }
    }
}
