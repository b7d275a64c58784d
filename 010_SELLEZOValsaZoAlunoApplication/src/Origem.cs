namespace SELLEZO.ValsaZo.Aluno.Application
{
    /// <summary>
    /// Origem de login comparada com ApplicationAlunoProperties.Origem na renovação do token.
    /// </summary>
    public enum Origem
    {
        /// <summary>
        /// Aluno stricto sensu (origem "20"): o token é gerado com o SeqVinculo.
        /// </summary>
        WEB_APP = 20
    }
}
