// Stand-in for the institution's web APIs: one graded activity of a subject (AlunoTurma.Atividades).
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Atividade avaliativa de uma disciplina: o valor e a nota (null enquanto não lançada).
    /// </summary>
    public class AtividadeAluno
    {
        #region [ Propriedades ]

        public string Nome { get; set; }

        public decimal? Nota { get; set; }

        public decimal Valor { get; set; }

        #endregion
    }
}
