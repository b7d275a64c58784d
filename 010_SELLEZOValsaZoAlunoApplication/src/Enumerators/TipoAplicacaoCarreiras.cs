namespace SELLEZO.ValsaZo.Aluno.Application.Enumerators
{
    /// <summary>
    /// Aplicação que pede o link do portal de carreiras.
    /// </summary>
    public enum TipoAplicacaoCarreiras
    {
        Aluno = 1
    }
}
