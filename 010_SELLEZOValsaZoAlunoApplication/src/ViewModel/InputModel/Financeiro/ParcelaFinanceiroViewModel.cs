/*
 * Holds one installment of a financial record for display. Raw fields are filled from outside, and
 * read-only properties turn them into text, flags and a color for the view. The status text and
 * the color both switch on TipoSituacaoTitulo against TituloSituacaoSGF, and the blocked checks
 * also test SeqSituacaoTitulo against TituloSituacaoAcademico. Overdue is judged from the device
 * clock at each read, so the result can change from one day to the next without any property being
 * set. Only LinhaDigitavel raises PropertyChanged; the other setters notify nothing.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro
{
    public class ParcelaFinanceiroViewModel : SELLEZOSimpleViewModel
    {
        public string Valor { get; set; }
        public int SemestreParcela { get; set; }
        public int AnoParcela { get; set; }
        public DateTime DataLimitePagamento { get; set; }
        public DateTime DataVencimentoTitulo { get; set; }
        public string ResponsavelFinanceiro { get; set; }
        public int NumeroParcela { get; set; }
        public string Descricao { get; set; }
        public int SeqSituacaoTitulo { get; set; }
        public DateTime Vencimento { get; set; }
        public string SeqPessoaAtuacao { get; set; }
        public int TipoSituacaoTitulo { get; set; }
        public List<BoletoViewModel> Boleto { get; set; }


        /// <summary>
        /// Semester, a slash, then the year, with no padding: SemestreParcela 1 and AnoParcela 10
        /// give "1/10".
        /// </summary>
        public string ReferenciaParcela => $"{SemestreParcela}/{AnoParcela}";

        /// <summary>
        /// True unless the title is blocked in either system; always the opposite of
        /// BoletoBloqueado, which runs the same test.
        /// </summary>
        public bool StatusBoletoAberto
        {
            get
            {
                if (TipoSituacaoTitulo == (int)TituloSituacaoSGF.Bloqueado ||
                    SeqSituacaoTitulo == (int)TituloSituacaoAcademico.BLOQUEADO_ACORDO)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// True when the SGF type is Bloqueado or the academic sequence is BLOQUEADO_ACORDO; either
        /// one alone is enough.
        /// </summary>
        public bool BoletoBloqueado
        {
            get
            {
                if (TipoSituacaoTitulo == (int)TituloSituacaoSGF.Bloqueado ||
                    SeqSituacaoTitulo == (int)TituloSituacaoAcademico.BLOQUEADO_ACORDO)
                    return true;

                return false;
            }
        }
        public string ParcelaMes => string.Empty;

        /// <summary>
        /// Uses a two-digit year, and the '/' in the pattern is replaced by the current culture's
        /// date separator.
        /// </summary>
        public string LimiteVencimentoString => DataLimitePagamento.ToString("dd/MM/yy");

        public string VencimentoString => DataVencimentoTitulo.ToString("dd/MM/yy");

        public bool IsEmAtraso { get; set; }

        /// <summary>
        /// Chooses the label from TipoSituacaoTitulo; any value not listed in the switch gives an
        /// empty string.
        /// </summary>
        public string StatusString
        {
            get
            {
                switch (TipoSituacaoTitulo)
                {
                    case (int)TituloSituacaoSGF.EmAberto:
                        // An open title shows Bloqueado when SeqSituacaoTitulo is
                        // BLOQUEADO_ACORDO. Otherwise it shows Em atraso only from the day after
                        // DataLimitePagamento: with a limit on the 10th, a read on the 10th gives
                        // Em aberto and a read on the 11th gives Em atraso. The time of day is
                        // dropped on both sides.
                        if (TipoSituacaoTitulo == (int)TituloSituacaoSGF.Bloqueado ||
                            SeqSituacaoTitulo == (int)TituloSituacaoAcademico.BLOQUEADO_ACORDO)
                            return "Bloqueado";
                        else if (DateTime.Now.Date > this.DataLimitePagamento.Date)
                            return "Em atraso";
                        else
                            return "Em aberto";
                    case (int)TituloSituacaoSGF.Vencido:
                        return "Em atraso";
                    case (int)TituloSituacaoSGF.Pago:
                        return "Pago";
                    case (int)TituloSituacaoSGF.Bloqueado:
                        return "Bloqueado";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Follows the same TipoSituacaoTitulo switch as StatusString but does not test blocking. A
        /// blocked open title still gets the open or overdue color, and Bloqueado falls to the
        /// default color.
        /// </summary>
        public Color StatusPagamentoCor
        {
            get
            {
                switch (TipoSituacaoTitulo)
                {
                    case (int)TituloSituacaoSGF.EmAberto:
                        // Uses the same day-after rule as StatusString, so an overdue open title
                        // gets the same color as Vencido.
                        if (DateTime.Now.Date > this.DataLimitePagamento.Date)
                            return Color.FromHex("#ed4902");
                        else
                            return Color.FromHex("#2c6363");
                    case (int)TituloSituacaoSGF.Vencido:
                        return Color.FromHex("#ed4902");
                    case (int)TituloSituacaoSGF.Pago:
                        return Color.FromHex("#38baa2");
                    default:
                        return Color.FromHex("#2c6363");
                }
            }
        }


        private string _linhaDigitavel;
        /// <summary>
        /// Raises PropertyChanged on set, so a bound view updates when the line is filled in after
        /// binding.
        /// </summary>
        public string LinhaDigitavel
        {
            get
            {
                return _linhaDigitavel;
            }
            set
            {
                _linhaDigitavel = value;
                RaisedPropertyChanged(() => LinhaDigitavel);
            }
        }
    }
}
