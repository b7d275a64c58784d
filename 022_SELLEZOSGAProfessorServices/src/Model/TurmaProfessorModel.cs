/*
 * Holds one of a teacher's classes as plain auto-properties, with no validation or logic: each
 * value stays as whoever fills it set it, strings start as null and numbers as zero.
 */
using SELLEZO.SGAProfessor.Services.Model.Interface;

namespace SELLEZO.SGAProfessor.Services.Model
{
    /// <summary>
    /// One of the teacher's classes as BuscarTurmasProfessor returns it.
    /// </summary>
    public class TurmaProfessorModel : ITurmaProfessorModel
    {
        public string Codigo { get; set; }
        public string SeqTurma { get; set; }
        public string NomeDisciplina { get; set; }
        public string DescricaoMnemonico { get; set; }
        public int CodigoProfessor { get; set; }
        public int AnoTurma { get; set; }
        public int SemestreTurma { get; set; }
        public int CodigoUnidade { get; set; }
        public string DescricaoUnidade { get; set; }
        public string NomeCurso { get; set; }
        public string NumeroFormatado { get; set; }
        public string Turno { get; set; }
        /// <summary>
        /// DiarioFechado and FechaDiarioWeb are separate values of different types; nothing here
        /// keeps them consistent with each other.
        /// </summary>
        public bool DiarioFechado { get; set; }
        public int FechaDiarioWeb { get; set; }
        public bool DisciplinaSemNota { get; set; }
        public bool PermiteLancamentoNota { get; set; }
        public bool PermiteFechamentoDiario { get; set; }
        public bool SincronizaEAD { get; set; }
        /// <summary>
        /// Kept as a string: no date parsing or format check happens in this type.
        /// </summary>
        public string DataAtualizacaoEAD { get; set; }
        public bool ExibeMensagemDisciplinaSemNota { get; set; }
    }
}
