using SELLEZO.SGAProfessor.Domain.Entities.Base;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    /// <summary>
    /// Classe de entidade da Turma.
    /// </summary>
    public class Turma : EntityBase
    {
        #region Propriedades

        /// <summary>
        /// Codigo and SeqTurma are separate identifiers, and the repositories look classes up by
        /// SeqTurma together with year and semester.
        /// </summary>
        public long Codigo { get; set; }

        /// <summary>
        /// Sequência da turma no sistema.
        /// </summary>
        public long SeqTurma { get; set; }

        /// <summary>
        /// Ano em que a turma ocorreu
        /// </summary>
        public int AnoTurma { get; set; }

        /// <summary>
        /// Semestre em que a turma ocorreu
        /// </summary>
        public int SemestreTurma { get; set; }

        /// <summary>
        /// Nome da Disciplina
        /// </summary>
        public string NomeDisciplina { get; set; }

        /// <summary>
        /// Descrição do Turno da turma
        /// </summary>
        public string DescricaoTurno { get; set; }

        /// <summary>
        /// Código da Curso Unidade
        /// </summary>
        public string CodigoCursoUnidade { get; set; }

        /// <summary>
        /// Nome do Curso da turma
        /// </summary>
        public string NomeCurso { get; set; }

        /// <summary>
        /// Nome da unidade do curso.
        /// </summary>
        public string NomeUnidade { get; set; }

        public string CodigoTurmaFormatado { get; set; }

        public string CodigoProfessor { get; set; }

        public string Turno { get; set; }

        public bool DiarioFechado { get; set; }

        /// <summary>
        /// Integer, unlike DiarioFechado, which is a bool.
        /// </summary>
        public int FechaDiarioWeb { get; set; }

        public bool DisciplinaSemNota { get; set; }

        public bool PermiteLancamentoNota { get; set; }

        public bool PermiteFechamentoDiario { get; set; }

        public bool SincronizaEAD { get; set; }

        /// <summary>
        /// Held as text rather than DateTime, so it is not validated or compared as a date here.
        /// </summary>
        public string DataAtualizacaoEAD { get; set; }

        public bool ExibeMensagemDisciplinaSemNota { get; set; }

        #endregion
    }
}
