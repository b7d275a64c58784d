/*
 * Represents one dated calendar entry with a title, a subject name and a point value. The day,
 * month and short weekday are read-only values computed from Data on each read. Key is a plain
 * settable string with no change notification.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class CalendarioItemViewModel : SELLEZOSimpleViewModel, ISMCGroupKey<string>
    {
        private System.DateTime _data;

        public System.DateTime Data
        {
            get { return _data; }
            set
            {
                _data = value;
                RaisedPropertyChanged(() => Data);
            }
        }

        private string _titulo;

        public string Titulo
        {
            get { return _titulo; }
            set
            {
                _titulo = value;
                RaisedPropertyChanged(() => Titulo);
            }
        }

        private string _nomeDisciplina;

        public string NomeDisciplina
        {
            get { return _nomeDisciplina; }
            set
            {
                _nomeDisciplina = value;
                RaisedPropertyChanged(() => NomeDisciplina);
            }
        }

        private string _valorPontuacao;
        public string ValorPontuacao
        {
            // The text is built from Valor on each read; for example, Valor 7.5 gives "7.5 pts",
            // with the current culture's decimal separator.
            get { return _valor + " pts"; }
            set
            {
                _valorPontuacao = value;
                RaisedPropertyChanged(() => ValorPontuacao);
            }
        }

        private decimal _valor;
        public decimal Valor
        {
            get { return _valor; }
            set
            {
                _valor = value;
                RaisedPropertyChanged(() => Valor);
            }
        }


        /// <summary>
        /// Day of the month, 1 to 31, taken from Data.
        /// </summary>
        public int Dia
        {
            get
            {
                return _data.Day;
            }
        }

        /// <summary>
        /// The cast uses the month number, 1 to 12, as the Month value.
        /// </summary>
        public Month Mes
        {
            get
            {
                return (Month)_data.Month;
            }
        }

        /// <summary>
        /// Gives three-letter Portuguese weekday abbreviations, starting with Sunday; the default
        /// branch is reached only by a DayOfWeek outside the seven named values.
        /// </summary>
        public string DiaDaSemana
        {
            get
            {
                switch (_data.DayOfWeek)
                {
                    case System.DayOfWeek.Sunday:
                        return "Dom";
                    case System.DayOfWeek.Monday:
                        return "Seg";
                    case System.DayOfWeek.Tuesday:
                        return "Ter";
                    case System.DayOfWeek.Wednesday:
                        return "Qua";
                    case System.DayOfWeek.Thursday:
                        return "Qui";
                    case System.DayOfWeek.Friday:
                        return "Sex";
                    case System.DayOfWeek.Saturday:
                        return "Sáb";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Satisfies ISMCGroupKey&lt;string&gt;; setting it raises no change notification.
        /// </summary>
        public string Key { get; set; }
    }
}
