/*
 * Maps the aluno SQLite table through sqlite-net attributes, binding each property to the named
 * column. The id and change-date columns come from DataModelBase.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("aluno")]
    public class AlunoDataModel : DataModelBase
    {
        [Column("cod_aluno")]
        public string CodigoAluno { get; set; }

        [Column("cod_pessoa")]
        public string CodigoPessoa { get; set; }

        [Column("nom_aluno")]
        public string NomeAluno { get; set; }


        [Column("email")]
        public string Email { get; set; }


        [Column("url_foto")]
        public string UrlFoto { get; set; }
    }
}
