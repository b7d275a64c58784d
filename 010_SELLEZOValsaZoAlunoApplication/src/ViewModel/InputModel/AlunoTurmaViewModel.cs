/*
 * Holds one class-subject entry of the student's absence summary, and derives both a percentage
 * text and a status color from Faltas and TotalAulas, recomputing them on every read.
 * PercentualFrequencia gives the share of lessons missed, not attended. StatusFrequenciaCor
 * compares that same share against the 25 percent constant.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class AlunoTurmaViewModel: SELLEZOSimpleViewModel
    {
        /// <summary>
        /// Compared with &gt;=, so an absence share of exactly 25.0 already takes the first color.
        /// </summary>
        private const double _percentualMinimoFrequencia = 25.0;
        /// <summary>
        /// Plain auto-properties: setting CodTurma or CodDisciplina raises no change notification.
        /// </summary>
        public long CodTurma { get; set; }

        public long CodDisciplina { get; set; }

        private int _faltas;
        public int Faltas
        {
            get
            {
                return _faltas;
            }
            set
            {
                _faltas = value;
                RaisedPropertyChanged(() => Faltas);
            }
        }

        private string _nomeDisciplina;
        public string NomeDisciplina
        {
            get
            {
                return _nomeDisciplina;
            }
            set
            {
                _nomeDisciplina = value;
                RaisedPropertyChanged(() => NomeDisciplina);
            }
        }

        private decimal _percentualAprovacao;
        public decimal PercentualAprovacao
        {
            get
            {
                return _percentualAprovacao;
            }
            set
            {
                _percentualAprovacao = value;
                RaisedPropertyChanged(() => PercentualAprovacao);
            }
        }

        private int _totalAulas;
        public int TotalAulas
        {
            get
            {
                return _totalAulas;
            }
            set
            {
                _totalAulas = value;
                RaisedPropertyChanged(() => TotalAulas);
            }
        }
        private double _percentualFrequencia;
        /// <summary>
        /// Returns Faltas / TotalAulas * 100 with one decimal and a percent sign. For example,
        /// Faltas 3 and TotalAulas 12 give 25.0, shown as "25.0%" or "25,0%" depending on the
        /// current culture. If either count is zero or below, the result is "0.0%" in the same
        /// format, which also avoids dividing by zero.
        /// </summary>
        public string PercentualFrequencia
        {
            get
            {
                // The backing field is reset on each read, so it never keeps a value from an
                // earlier call.
                _percentualFrequencia = 0;
                if (Faltas > 0 && TotalAulas > 0)
                {
                    _percentualFrequencia = ((double)Faltas / TotalAulas) * 100;
                }

                return _percentualFrequencia.ToString("N1") + "%";
            }
        }

        public Xamarin.Forms.Color StatusFrequenciaCor
        {
            get
            {
                // Computes the absence percentage from Faltas and TotalAulas on each read. At 25% or
                // more, the first color is used.
                double percentual = 0;
                if (Faltas > 0 && TotalAulas > 0)
                    percentual = ((double)Faltas / TotalAulas) * 100;
                if (percentual >= _percentualMinimoFrequencia)
                    return Xamarin.Forms.Color.FromHex("#ed4902");

                return Xamarin.Forms.Color.FromHex("#38baa2");
            }
        }

        private bool _exibirRetificacaoDeFaltas = false;
        public bool ExibirRetificacaoDeFaltas {
            get
            {
                return _exibirRetificacaoDeFaltas;
            }
            set
            {
                _exibirRetificacaoDeFaltas = value;
                RaisedPropertyChanged(() => ExibirRetificacaoDeFaltas);
            }
        }
    }
}
