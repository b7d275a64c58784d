// Stand-in for the institution's web APIs: one installment (título) the student owes, with its boleto (BuscarParcelasEmAbertoAluno, RecuperarBoleto).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Título (parcela) do aluno: serviço, vencimento, valor e situação.
    /// </summary>
    public class TituloAluno
    {
        #region [ Propriedades ]

        public int SeqTitulo { get; set; }

        public int SeqServico { get; set; }

        public string DescricaoServico { get; set; }

        public int NumeroParcela { get; set; }

        public int SemestreParcela { get; set; }

        public int AnoParcela { get; set; }

        public DateTime DataVencimento { get; set; }

        public DateTime DataLimitePagamento { get; set; }

        public decimal Valor { get; set; }

        /// <summary>
        /// Nome do responsável financeiro que aparece no boleto.
        /// </summary>
        public string NomeResponsavel { get; set; }

        /// <summary>
        /// Situação: "Aberto", "Pago" ou "Negociado" (pago com cartão).
        /// </summary>
        public string Situacao { get; set; }

        /// <summary>
        /// Plano de pagamento com cartão que aceita este título; null quando não pode ser negociado.
        /// </summary>
        public int? SeqPlanoPagamentoCartao { get; set; }

        /// <summary>
        /// Vínculo stricto sensu do título; null fora do stricto sensu.
        /// </summary>
        public long? SeqVinculo { get; set; }

        #endregion
    }
}
