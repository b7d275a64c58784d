/*
 * One entry of a student's academic record in a class and academic cycle: grade, absences,
 * credits, workload, attendance percentage, final status, and flags for showing the grade,
 * absences and assessment.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    public class HistoricoEscolar
    {
        public bool ExibirApuracao { get; set; }
        public string Apuracao { get; set; }
        public string DescricaoTurma { get; set; }
        public string DescricaoCicloLetivo { get; set; }
        public long RegistroAcademico { get; set; }
        public string DescricaoAluno { get; set; }
        public string DescricaoOferta { get; set; }
        public long SeqTurma { get; set; }
        public string SituacaoFinal { get; set; }
        public long? SeqCriterioAprovacao { get; set; }
        public long SeqAluno { get; set; }
        /// <summary>
        /// ExibirNota, ExibirFaltas and ExibirApuracao are plain flags stored beside Nota, Faltas
        /// and Apuracao; nothing in this class ties them together.
        /// </summary>
        public bool ExibirNota { get; set; }
        public long? SeqComponenteCurricularAssunto { get; set; }
        public bool Optativa { get; set; }
        public short? Credito { get; set; }
        public short? CargaHorariaRealizada { get; set; }
        /// <summary>
        /// The attendance percentage arrives as text, not a number.
        /// </summary>
        public string PercentualFrequencia { get; set; }
        public short? Faltas { get; set; }
        public short? Nota { get; set; }
        public long? SeqEscalaApuracaoItem { get; set; }
        public long? SeqOrigemAvaliacao { get; set; }
        public long SeqCicloLetivo { get; set; }
        public long SeqAlunoHistorico { get; set; }
        public long Seq { get; set; }
        public long SeqComponenteCurricular { get; set; }
        public bool ExibirFaltas { get; set; }
    }
}
