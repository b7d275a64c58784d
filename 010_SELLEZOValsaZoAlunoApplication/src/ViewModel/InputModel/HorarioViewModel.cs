/*
 * Represents one scheduled class slot between DataInicio and DataFim, with the subject, class code
 * and room, and formats that slot for display. The start date alone drives the weekday, the day
 * number and the long date text. The end date is used only for the end time. The derived strings
 * are computed on each read.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using System.Globalization;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class HorarioViewModel : SELLEZOSimpleViewModel, ISMCGroupKey<string>
    {
        private string _codTurmaExibicao;

        public string CodTurmaExibicao
        {
            get { return _codTurmaExibicao; }
            set
            {
                _codTurmaExibicao = value;
                RaisedPropertyChanged(() => CodTurmaExibicao);
            }
        }


        private DateTime _dataFim;

        public DateTime DataFim
        {
            get { return _dataFim; }
            set
            {
                _dataFim = value;
                RaisedPropertyChanged(() => DataFim);
            }
        }

        private DateTime _dataInicio;

        public DateTime DataInicio
        {
            get { return _dataInicio; }
            set
            {
                _dataInicio = value;
                RaisedPropertyChanged(() => DataInicio);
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

        public string TempoHorarioInicio
        {
            get
            {
                // The quoted colon is a literal, so the time shows a colon in 24-hour form
                // whatever the culture's time separator, for example 14:05.
                return _dataInicio.ToString(@"HH':'mm");
            }
        }

        public string TempoHorarioFim
        {
            get
            {
                return _dataFim.ToString(@"HH':'mm");
            }
        }

        /// <summary>
        /// Gives full Portuguese weekday names for DataInicio; the default branch applies only to a
        /// DayOfWeek outside the seven named values.
        /// </summary>
        public string DiaDaSemana
        {
            get
            {
                switch (DataInicio.DayOfWeek)
                {
                    case System.DayOfWeek.Sunday:
                        return "Domingo";
                    case System.DayOfWeek.Monday:
                        return "Segunda-Feira";
                    case System.DayOfWeek.Tuesday:
                        return "Terça-Feira";
                    case System.DayOfWeek.Wednesday:
                        return "Quarta-Feira";
                    case System.DayOfWeek.Thursday:
                        return "Quinta-Feira";
                    case System.DayOfWeek.Friday:
                        return "Sexta-Feira";
                    case System.DayOfWeek.Saturday:
                        return "Sábado";
                    default:
                        return string.Empty;
                }
            }
        }

        public string Dia
        {
            get
            {
                return DataInicio.Day.ToString();
            }
        }

        /// <summary>
        /// Joins the weekday, the day number and the pt-BR month name with its first letter
        /// upper-cased; for example, a Monday the 3rd in March gives "Segunda-Feira - 3 de Março".
        /// </summary>
        public string DataExtenso
        {
            get
            {
                var cult = new CultureInfo("pt-BR").DateTimeFormat.GetMonthName(DataInicio.Month);
                return DiaDaSemana + " - " + DataInicio.Day + " de " + char.ToUpper(cult[0]) + cult.Substring(1);
            }
        }

        /// <summary>
        /// Gives the subject name followed by the class code in parentheses, for example "Cálculo
        /// (A01)"; a null part becomes empty text.
        /// </summary>
        public string TurmaCod
        {
            get
            {
                return NomeDisciplina + " (" + CodTurmaExibicao + ")";
            }
        }

        private string _key;

        /// <summary>
        /// Satisfies ISMCGroupKey&lt;string&gt;; unlike the other settable properties, it raises no
        /// change notification.
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _localAula;
        public string LocalAula
        {
            get { return _localAula; }
            set {
                _localAula = value;
                RaisedPropertyChanged(() => LocalAula);
            }
        }
    }
}
