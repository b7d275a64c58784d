/*
 * Maps the imagem table, which stores a student's image as text keyed by the student and person
 * codes.
 */
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("imagem")]
    public class ImagemAlunoDataModel : DataModelBase
    {
        [Column("cod_aluno")]
        public string CodigoAluno { get; set; }

        [Column("cod_pessoa")]
        public string CodigoPessoa { get; set; }

        [Column("imagem_aluno")]
        public string Imagem { get; set; }
    }
}
