/*
 * One student's result in one assessment, linked by SeqAvaliacao; Nota and Comparecimento are
 * nullable so either can stay unset.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class Apuracao : EntityBase
    {
        #region :: Propriedades ::

        public long SeqAvaliacao { get; set; }

        public string CodigoAluno { get; set; }

        public decimal? Nota { get; set; }

        public bool? Comparecimento { get; set; }

        public int CodPessoaProfessor { get; set; }

        #endregion
    }

}
