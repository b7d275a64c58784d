namespace SELLEZO.ValsaZo.Aluno.Services.Enumerators
{
    /// <summary>
    /// The values are explicit because they go to the server.
    /// </summary>
    public enum TipoEnvioMensagem
    {
        Aplicacao = 0,
        Email = 1
    }
}
