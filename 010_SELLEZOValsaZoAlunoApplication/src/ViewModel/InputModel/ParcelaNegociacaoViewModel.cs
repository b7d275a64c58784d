/*
 * Models the installments offered on the negotiation screen. Each ParcelaNegociacaoViewModel holds
 * the origin and generated titles, debit, credit and boleto amounts, card payment plan ids, due
 * date, payer and a selectable flag. Installments are gathered into
 * ParcelaNegociacaoGrupoViewModel, an observable collection that also carries a payment plan
 * message, so a list can show them in groups.
 */
using SELLEZO.Framework;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using System;
using System.Collections.ObjectModel;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class ParcelaNegociacaoViewModel : SELLEZOBaseViewModel
    {
        #region [ Propriedades ]

        /// <summary>
        /// Backing field for Selecionada, the only property here that raises change; all others are
        /// plain auto-properties and must be set before binding.
        /// </summary>
        private bool _selecionada;

        public int SeqTituloOrigem { get; set; }
        public int TipoDocumentoCartaoWeb { get; set; }
        public int QuantiadeMaximaParcelasCredito { get; set; }
        public int QuantidadeMaximaParcelasBoleto { get; set; }
        public int SeqServico { get; set; }
        public string MensagemPlanoPagamento { get; set; }


        #region [ Informações em Formato Decimal ]

        public decimal ValorDebito { get; set; }

        public decimal ValorCredito { get; set; }

        public decimal ValorBoleto { get; set; }

        #endregion [ Informações em Formato Decimal ]

        public int SeqTituloGerado { get; set; }
        public string ValorTituloGerado { get; set; }
        public int NumeroParcela { get; set; }
        public string AnoSemestre { get; set; }
        public string Servico { get; set; }

        #region [ Plano de Pagamento do Tipo Credito ]

        public string PlanoPagamentoCartao { get; set; }
        public int SeqDetalhePlanoPagamentoCartao { get; set; }
        public int SeqPlanoPagamentoCartao { get; set; }

        #endregion [ Plano de Pagamento do Tipo Credito ]

        public long Seq { get; set; }
        public DateTime DataVencimentoTitulo { get; set; }
        public string Pagador { get; set; }

        public bool Selecionada
        {
            get
            {
                return _selecionada;
            }

            set
            {
                _selecionada = value;
                RaisedPropertyChanged(() => Selecionada);
            }
        }


        #endregion [ Propriedades ]

        #region [ Campo Calculados ]

        public bool PossuiBoleto
        {
            get
            {
                // True only for a strictly positive boleto amount, so zero or negative values
                // count as no boleto; it is not re-raised when ValorBoleto changes.
                return this.ValorBoleto > 0;
            }
        }

        #endregion
    }

    /// <summary>
    /// Agrupador ViewModel para as regras da tela de Negociacao (SGA)
    /// </summary>
    public class ParcelaNegociacaoGrupoViewModel : ObservableCollection<ParcelaNegociacaoViewModel>
    {
        public string MensagemPlanoPagamento { get; set; }

        /// <summary>
        /// Gives an empty group with no message.
        /// </summary>
        public ParcelaNegociacaoGrupoViewModel() { }

        /// <summary>
        /// The base constructor fills the group with the given installments, and the message is
        /// stored next to them.
        /// </summary>
        public ParcelaNegociacaoGrupoViewModel(string mensagemPlanoPagamento, System.Collections.Generic.IList<ParcelaNegociacaoViewModel> parcelaNegociacaoViewModel) : base(parcelaNegociacaoViewModel)
        {
            this.MensagemPlanoPagamento = mensagemPlanoPagamento;
        }
    }
}
