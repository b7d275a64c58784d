namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro
{
    /// <summary>
    /// Situação do título no financeiro (TipoSituacaoTitulo do boleto). Os valores vêm do servidor.
    /// </summary>
    public enum TituloSituacaoSGF
    {
        EmAberto = 1,
        Vencido = 2,
        Pago = 3,
        Bloqueado = 4
    }
}
