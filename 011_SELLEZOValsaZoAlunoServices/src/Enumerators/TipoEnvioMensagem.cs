namespace SELLEZO.ValsaZo.Aluno.Services.Enumerators
{
    /// <summary>
    /// The values are explicit because they go to the server.
    /// </summary>
    public enum TipoEnvioMensagem
    {
        Aplicacao = 0,
        Email = 1,

        /// <summary>
        /// Other names the message screen uses: without e-mail (in the app only) and with e-mail.
        /// </summary>
        SemEmail = Aplicacao,
        ComEmail = Email
    }
}
