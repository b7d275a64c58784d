/*
 * Parameter object describing a class query with professor, class, sequence, unit, semester and
 * year strings; every property except SeqUnidade starts empty.
 */
namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class TurmaParametroDTO
    {
        public string CodigoTurma { get; set; } = string.Empty;

        public string SeqTurma { get; set; } = string.Empty;

        /// <summary>
        /// No initializer, so the parameterless constructor leaves it null, while the full
        /// constructor sets it to an empty string when that argument is omitted.
        /// </summary>
        public string SeqUnidade { get; set; }

        public string Semestre { get; set; } = string.Empty;

        public string Ano { get; set; } = string.Empty;

        public string CodigoProfessor { get; set; } = string.Empty;

        public TurmaParametroDTO() { }

        public TurmaParametroDTO(
            string codigoProfessor,
            string codigoTurma,
            string seqTurma,
            string semestre,
            string ano,
            string seqUnidade = "")
        {
            CodigoProfessor = codigoProfessor;
            CodigoTurma = codigoTurma;
            SeqTurma = seqTurma;
            Ano = ano;
            Semestre = semestre;
            SeqUnidade = seqUnidade;
        }
    }
}
