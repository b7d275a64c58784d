/*
 * Shared base for every table model. sqlite-net gives each table an auto-incrementing integer
 * primary key id and a dt_alteracao column.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;
using System;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    public class DataModelBase : IDataModel
    {
        [AutoIncrement]
        [PrimaryKey]
        [Column("id")]
        public int Id { get; set; }

        [Column("dt_alteracao")]
        public DateTime DataAlteracao { get; set; }
    }
}
