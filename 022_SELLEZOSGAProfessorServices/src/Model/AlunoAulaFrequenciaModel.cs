/*
 * Carries one student's attendance row for a lesson: identifiers, name, semester totals, a
 * percentage kept as text, a nullable absence count for the lesson, and a flag that locks editing.
 */
namespace SELLEZO.SGAProfessor.Services.Model
{
    public class AlunoAulaFrequenciaModel
    {
        public int SeqAula { get; set; }

        public int CodigoAluno { get; set; }

        public string NomeAluno { get; set; }

        public int TotalAulasSemetre { get; set; }

        public int TotalFaltasAluno { get; set; }

        public string PercentualFaltasAluno { get; set; }

        public int QuantidadeFaltaPermitida { get; set; }

        public short? QuantidadeFaltaAluno { get; set; }

        public int CodigoPessoa { get; set; }

        public bool ImpedeAlteracao { get; set; }
    }
}
