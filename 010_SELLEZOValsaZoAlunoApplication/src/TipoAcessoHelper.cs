namespace SELLEZO.ValsaZo.Aluno.Application
{
    /// <summary>
    /// Tipo de acesso comparado com ApplicationAlunoProperties.Origem na renovação do token.
    /// </summary>
    public enum TipoAcessoHelper
    {
        /// <summary>
        /// Aluno stricto sensu (origem "20"): o token é gerado com o SeqVinculo.
        /// </summary>
        APP = 20
    }
}
