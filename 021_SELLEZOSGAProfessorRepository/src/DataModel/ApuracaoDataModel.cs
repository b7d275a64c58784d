/*
 * Maps the apuracao table, which links an assessment by seq_avaliacao to a student by cod_aluno.
 * Nota and comp are nullable, so either can be stored as absent.
 */
using SELLEZO.Framework.Mobile.SQLite.Configuration;
using SQLite;

namespace SELLEZO.SGAProfessor.Repository.DataModel
{
    [Table("apuracao")]
    public class ApuracaoDataModel : DataModelBase
    {
        [Column("seq_avaliacao")]
        public long SeqAvaliacao { get; set; }

        [Column("cod_aluno")]
        public string CodigoAluno { get; set; }

        [Column("nota")]
        public decimal? Nota { get; set; }

        [Column("comp")]
        public bool? Comparecimento { get; set; }
    }
}
