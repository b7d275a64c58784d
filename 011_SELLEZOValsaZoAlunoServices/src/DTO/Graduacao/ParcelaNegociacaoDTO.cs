/*
 * One payment instalment offered for negotiation, with its service, due date, per-method amounts
 * and card-plan sequences; IDadosFinanceirosService returns these and takes selected ones back to
 * save.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao
{
    public class ParcelaNegociacaoDTO
    {
        public int SeqTituloOrigem { get; set; }
        public int TipoDocumentoCartaoWeb { get; set; }
        public int QuantiadeMaximaParcelasCredito { get; set; }
        public int QuantidadeMaximaParcelasBoleto { get; set; }
        public int SeqServico { get; set; }
        public string MensagemPlanoPagamento { get; set; }
        /// <summary>
        /// The boleto, debit and credit amounts are decimal, while ValorTituloGerado below is a
        /// string.
        /// </summary>
        public decimal ValorBoleto { get; set; }
        public decimal ValorDebito { get; set; }
        public decimal ValorCredito { get; set; }
        public string ValorTituloGerado { get; set; }
        public DateTime DataVencimentoTitulo { get; set; }
        public int NumeroParcela { get; set; }
        public string AnoSemestre { get; set; }
        public string Servico { get; set; }
        public string PlanoPagamentoCartao { get; set; }
        public int SeqDetalhePlanoPagamentoCartao { get; set; }
        public int SeqPlanoPagamentoCartao { get; set; }
        public long Seq { get; set; }
        public int SeqTituloGerado { get; set; }
        public string Pagador { get; set; }
    }
}
