// Stand-in for the institution's web APIs: a card payment plan that open installments can be negotiated in (BuscarParcelasPagamentoCartao).
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Plano de pagamento com cartão.
    /// </summary>
    public class PlanoPagamentoCartao
    {
        #region [ Propriedades ]

        public int Seq { get; set; }

        public string Descricao { get; set; }

        public string Mensagem { get; set; }

        public int QuantidadeMaximaParcelasCredito { get; set; }

        public int QuantidadeMaximaParcelasBoleto { get; set; }

        /// <summary>
        /// Acréscimo sobre o valor do título quando pago no crédito, em percentual.
        /// </summary>
        public decimal PercentualAcrescimoCredito { get; set; }

        #endregion
    }
}
