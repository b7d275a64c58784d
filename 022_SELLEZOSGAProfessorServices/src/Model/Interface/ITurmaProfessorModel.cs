/*
 * Describes a class taught by a professor. It holds course, unit and shift labels plus flags that
 * affect grade entry, diary closing and EAD synchronization.
 */
namespace SELLEZO.SGAProfessor.Services.Model.Interface
{
    public interface ITurmaProfessorModel
    {
        string Codigo { get; set; }
        /// <summary>
        /// Codigo and SeqTurma are strings here, while the other models and service calls carry
        /// class sequences as numbers.
        /// </summary>
        string SeqTurma { get; set; }
        string NomeDisciplina { get; set; }
        string DescricaoMnemonico { get; set; }
        int CodigoProfessor { get; set; }
        int AnoTurma { get; set; }
        int SemestreTurma { get; set; }
        int CodigoUnidade { get; set; }
        string DescricaoUnidade { get; set; }
        string NomeCurso { get; set; }
        string NumeroFormatado { get; set; }
        string Turno { get; set; }
        bool DiarioFechado { get; set; }
        /// <summary>
        /// FechaDiarioWeb is an int, unlike the bool flags around it.
        /// </summary>
        int FechaDiarioWeb { get; set; }
        bool DisciplinaSemNota { get; set; }
        bool PermiteLancamentoNota { get; set; }
        bool PermiteFechamentoDiario { get; set; }
        bool SincronizaEAD { get; set; }
        string DataAtualizacaoEAD { get; set; }

        bool ExibeMensagemDisciplinaSemNota { get; set; }
    }
}
