/*
 * Attendance summary of one class for a teacher, with the AulasForaDoPrazo and AulaSalvaLocalmente
 * flags; it does not derive from EntityBase.
 */
namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class TurmaFrequencia
    {
        #region Propriedades

        public long Codigo { get; set; }

        /// <summary>
        /// Held as a string, while other entities store SeqTurma as long.
        /// </summary>
        public string SequencialTurma { get; set; }

        public short Ano { get; set; }

        public short SemestreTurma { get; set; }

        public string NomeDisciplina { get; set; }

        public string Turno { get; set; }

        public string NomeCurso { get; set; }

        public string NomeUnidade { get; set; }

        public int CodigoProfessor { get; set; }

        public bool AulasForaDoPrazo { get; set; }
        public bool AulaSalvaLocalmente { get; set; }
        #endregion
    }
}
