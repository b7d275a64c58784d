/*
 * Carries the parameters of an assessment calculation request; each non-default constructor fills
 * a different subset of fields and leaves the rest at zero.
 */
namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class ApuracaoParametroDTO
    {
        public int CodigoAluno { get; set; }
        public int SeqAvaliacao { get; set; }
        public long SeqTurma { get; set; }
        public short AnoTurma { get; set; }
        public short SemestreTurma { get; set; }

        public ApuracaoParametroDTO() { }

        /// <summary>
        /// Fills the student and class fields; SeqAvaliacao stays 0.
        /// </summary>
        public ApuracaoParametroDTO(int codAluno, long seqTurma, short anoTurma, short semestreTurma)
        {
            CodigoAluno = codAluno;
            SeqTurma = seqTurma;
            AnoTurma = anoTurma;
            SemestreTurma = semestreTurma;
        }

        /// <summary>
        /// Fills only SeqAvaliacao; the other four properties stay 0.
        /// </summary>
        public ApuracaoParametroDTO(int seqAvaliacao)
        {
            SeqAvaliacao = seqAvaliacao;
        }
    }
}
