/*
 * Maps the usuario table: person and teacher codes, name, email, image URL, login name and
 * password. UsuarioDataModelFactory fills only id, usuario and senha from the domain Usuario.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("usuario")]
    public class UsuarioDataModel : DataModelBase
    {

        [Column("cod_pessoa")]
        public string CodigoPessoa { get; set; }

        [Column("cod_prof")]
        public string CodigoProfessor { get; set; }

        [Column("nome")]
        public string Nome { get; set; }


        [Column("email")]
        public string Email { get; set; }


        [Column("url_usuario")]
        public string Imagem { get; set; }

        [Column("usuario")]
        public string Usuario { get; set; }

        [Column("senha")]
        public string Senha { get; set; }


    }
}
