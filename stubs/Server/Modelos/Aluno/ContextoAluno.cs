// Stand-in for the institution's web APIs: who a request is for, as its token names them.
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// O usuário do token, o cadastro de aluno dele (null para professor) e, quando o token o nomeia
    /// pelo SeqVinculo, o vínculo stricto sensu.
    /// </summary>
    public class ContextoAluno
    {
        #region [ Propriedades ]

        public Usuario Usuario { get; set; }

        public AlunoCadastro Aluno { get; set; }

        public VinculoAluno Vinculo { get; set; }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Se o item (de um vínculo ou de nenhum) vale para este contexto: sem vínculo no token, todos
        /// valem; com vínculo, só os desse vínculo e os que não são de vínculo nenhum.
        /// </summary>
        public bool DoContexto(long? seqVinculo)
        {
            return Vinculo == null || seqVinculo == null || seqVinculo.Value == Vinculo.Seq;
        }

        #endregion
    }
}
