/*
 * Maps the professor table: one teacher with a text code, a numeric person code, name, email,
 * photo URL, enrolment number and image. ProfessorDataModelFacotry fills only the code, person
 * code, name, image and enrolment number, so email and url_foto are left null.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("professor")]
    public class ProfessorDataModel : DataModelBase
    {

        [Column("cod_prof")]
        public string CodigoProfessor { get; set; } 

        [Column("cod_pessoa")]
        public int CodigoPessoa { get; set; }

        [Column("nome")]
        public string Nome { get; set; }

        [Column("email")]
        public string Email { get; set; }
        
        [Column("url_foto")]
        public string UrlFoto { get; set; }

        [Column("numero_matricula")]
        public string NumeroMatricual { get; set; }

        [Column("imagem_professor")]
        public string Imagem { get; set; }
    }
}
