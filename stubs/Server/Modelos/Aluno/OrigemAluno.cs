// Stand-in for the institution's web APIs: one origin of the student login picker (BuscarListaDeOrigem).
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Origem (nível de ensino) que o aluno escolhe ao entrar.
    /// </summary>
    public class OrigemAluno
    {
        #region [ Propriedades ]

        public long CodOrigem { get; set; }

        public string Nome { get; set; }

        #endregion
    }
}
