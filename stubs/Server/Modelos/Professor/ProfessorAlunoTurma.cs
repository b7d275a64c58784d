// Stand-in for the institution's web APIs: one student enrolled in a teacher's class.
namespace Server.Modelos.Professor
{
    /// <summary>
    /// Aluno matriculado numa turma do professor.
    /// </summary>
    public class ProfessorAlunoTurma
    {
        #region [ Propriedades ]

        public long CodigoAluno { get; set; }

        public long CodigoPessoa { get; set; }

        public long SeqMatricula { get; set; }

        public string Nome { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Faltas do semestre em aulas anteriores às que a semente guarda.
        /// </summary>
        public int FaltasAnteriores { get; set; }

        #endregion
    }
}
