/*
 * Attendance row for one student in one class session, keyed by SeqAula and the student, with
 * semester totals and the absences allowed. It does not derive from EntityBase, so it has no
 * inherited Id.
 */
namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class AlunoAulaFrequencia
    {
        public int SeqAula { get; set; }

        /// <summary>
        /// An int here, while Aluno keeps CodigoAluno as a string.
        /// </summary>
        public int CodigoAluno { get; set; }

        public string NomeAluno { get; set; }

        public int TotalAulasSemetre { get; set; }

        public int TotalFaltasAluno { get; set; }

        /// <summary>
        /// Held as text rather than a number.
        /// </summary>
        public string PercentualFaltasAluno { get; set; }

        public int QuantidadeFaltaPermitida { get; set; }

        /// <summary>
        /// Quantidade de faltas do aluno
        /// </summary>
        public short? QuantidadeFaltaAluno { get; set; }

        public int CodigoPessoa { get; set; }

        public int CodigoProfessor { get; set; }

        public bool ImpedeAlteracao { get; set; }
    }
}
