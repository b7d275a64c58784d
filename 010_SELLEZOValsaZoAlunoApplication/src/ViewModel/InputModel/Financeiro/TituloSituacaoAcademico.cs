namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro
{
    /// <summary>
    /// Situação do título no acadêmico (SeqSituacaoTitulo do boleto). O valor vem do servidor.
    /// </summary>
    public enum TituloSituacaoAcademico
    {
        /// <summary>
        /// Título bloqueado por acordo: o boleto não pode ser emitido.
        /// </summary>
        BLOQUEADO_ACORDO = 5
    }
}
