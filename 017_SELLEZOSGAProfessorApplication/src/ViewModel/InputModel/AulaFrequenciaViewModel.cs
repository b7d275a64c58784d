/*
 * Describes one class session for the attendance screens: its date, time text, place, entry
 * permissions and execution state, plus display values derived from them. DataHoraAulaInicio
 * parses the start hour and minute out of HoraAula with a regular expression. ImagemStatusChamada
 * compares that start with the static DataAtual to pick a status icon. TituloCor and
 * InformacoesDaTurmaCor choose colors from PermiteLancamentoFrequencia and DataLimiteChamada.
 * Derived properties are computed on each read, and no setter raises change notifications for
 * them.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Domain.Enumerators;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    public class AulaFrequenciaViewModel : SELLEZOSimpleViewModel
    {
        #region Private Variables

        private int _codigoProfessor;
        private DateTime _dataAula;
        private DateTime _dataLimiteChamada;
        private string _descricaoAula;
        private string _horaAula;
        private string _localAula;
        private string _localFolhaPonto;

        private bool _permiteEncerrarChamada;
        private bool _permiteLancamentoFrequencia;
        private int _seqAula;
        private long _seqTurma;
        private SituacaoExecucaoAula _situacaoExecucaoAula;
        private bool _salvoSomenteLocal;
        #endregion Private Variables

        /// <summary>
        /// Static, so one value is shared by every instance. It must be set before the icon and
        /// color properties are read; otherwise it is DateTime.MinValue and every session counts as
        /// not yet started.
        /// </summary>
        public static DateTime DataAtual { get; set; }

        #region Propriedades

        public int CodigoProfessor
        {
            get { return _codigoProfessor; }
            set
            {
                _codigoProfessor = value;
                RaisedPropertyChanged(() => CodigoProfessor);
            }
        }

        public DateTime DataAula
        {
            get { return _dataAula; }
            set
            {
                _dataAula = value;
                RaisedPropertyChanged(() => DataAula);
            }
        }

        /// <summary>
        /// Takes the first regex match as hours and the second as minutes, both added to DataAula.
        /// For example, HoraAula "08:00 - 09:40" yields matches "08" and "00", so the start is
        /// DataAula plus 8 h 0 min. Fewer than two matches makes the indexer throw.
        /// </summary>
        public DateTime DataHoraAulaInicio
        {
            get
            {
                DateTime diaHoraInicioAula = DataAula;

                // Reuses the rgx and matchCollection fields, so each read overwrites state held by
                // the instance.
                rgx = new Regex(patternHourRegex, RegexOptions.IgnoreCase);
                matchCollection = rgx.Matches(HoraAula);

                diaHoraInicioAula = diaHoraInicioAula.AddHours(Convert.ToDouble(matchCollection[0].Value));
                diaHoraInicioAula = diaHoraInicioAula.AddMinutes(Convert.ToDouble(matchCollection[1].Value));

                return diaHoraInicioAula;
            }
        }
        public DateTime DataLimiteChamada
        {
            get { return _dataLimiteChamada; }
            set
            {
                _dataLimiteChamada = value;
                RaisedPropertyChanged(() => DataLimiteChamada);
            }
        }

        public string DescricaoAula
        {
            get { return _descricaoAula; }
            set
            {
                _descricaoAula = value;
                RaisedPropertyChanged(() => DescricaoAula);
            }
        }

        public string HoraAula
        {
            get { return _horaAula; }
            set
            {
                _horaAula = value;
                RaisedPropertyChanged(() => HoraAula);

            }
        }

        /// <summary>
        /// Formats DataAula with the current culture's default date-and-time text.
        /// </summary>
        public string DataHoraAula
        {
            get
            {
                return string.Format("{0} - {1}", DataAula, HoraAula);
            }
        }

        public string DescricaoTurmaAula
        {
            get
            {
                // For example, SeqTurma 42 and DescricaoAula "Cálculo" give "42 - Cálculo".
                return string.Format("{0} - {1}", SeqTurma, DescricaoAula);
            }
        }

        public string LocalAula
        {
            get { return _localAula; }
            set
            {
                _localAula = value;
                RaisedPropertyChanged(() => LocalAula);
            }
        }

        public string LocalFolhaPonto
        {
            get { return _localFolhaPonto; }
            set
            {
                _localFolhaPonto = value;
                RaisedPropertyChanged(() => LocalFolhaPonto);
            }
        }

        public bool PermiteEncerrarChamada
        {
            get { return _permiteEncerrarChamada; }
            set
            {
                _permiteEncerrarChamada = value;
                RaisedPropertyChanged(() => PermiteEncerrarChamada);
            }
        }

        public bool PermiteLancamentoFrequencia
        {
            get { return _permiteLancamentoFrequencia; }
            set
            {
                _permiteLancamentoFrequencia = value;
                RaisedPropertyChanged(() => PermiteLancamentoFrequencia);
            }
        }

        public int SeqAula
        {
            get { return _seqAula; }
            set
            {
                _seqAula = value;
                RaisedPropertyChanged(() => SeqAula);
            }
        }

        public long SeqTurma
        {
            get { return _seqTurma; }
            set
            {
                _seqTurma = value;
                RaisedPropertyChanged(() => SeqTurma);
            }
        }

        /// <summary>
        /// Replaces the hyphen in HoraAula, so "08:00 - 09:40" becomes "08:00 às 09:40". It then
        /// prefixes day and month and appends StringHoje; a null HoraAula throws.
        /// </summary>
        public string TituloAula
        {
            get
            {
                var newHora = HoraAula.Replace("-", "às");
                return DataAula.ToString("dd/MM") + " - " + newHora + " " + StringHoje;
            }
        }
        public SituacaoExecucaoAula SituacaoExecucaoAula
        {
            get { return _situacaoExecucaoAula; }
            set
            {
                _situacaoExecucaoAula = value;
                RaisedPropertyChanged(() => SituacaoExecucaoAula);
            }
        }

        /// <summary>
        /// Order matters. A session that starts after DataAtual always shows LegNaoDisponivel.
        /// Next, a local-only save wins over the execution state. Unknown states fall back to
        /// LegNaoApurada. The strings convert implicitly to file image sources.
        /// </summary>
        public ImageSource ImagemStatusChamada
        {
            get
            {
                if (DataHoraAulaInicio > DataAtual)
                    return "LegNaoDisponivel.png";
                else if (SalvoSomenteLocal == true)
                    return "LegSalvaLocal.png";

                switch (SituacaoExecucaoAula)
                {
                    case SituacaoExecucaoAula.NaoApurada:
                        return "LegNaoApurada.png";
                    case SituacaoExecucaoAula.NaoExecutada:
                        return "LegNaoExecutada.png";
                    case SituacaoExecucaoAula.Executada:
                        return "LegExecutada.png";

                    default:
                        return "LegNaoApurada.png";
                }
            }
        }

        /// <summary>
        /// With entry allowed, reaching the deadline gives #5899a5 and anything before it gives
        /// #345b63. Without entry, up to the deadline gives #345b63 and past it gives grey #999999.
        /// </summary>
        public Color TituloCor
        {
            get
            {
                if (this.PermiteLancamentoFrequencia)
                {
                    if (DataAtual >= DataLimiteChamada)
                        return Color.FromHex("#5899a5");
                    else
                        return Color.FromHex("#345b63");
                }
                else
                {
                    if (DataAtual <= DataLimiteChamada)
                        return Color.FromHex("#345b63");
                    else
                        return Color.FromHex("#999999");
                }
            }
        }

        public Color InformacoesDaTurmaCor
        {
            get
            {
                // This branch compares against DateTime.Now, while the other branch uses
                // DataAtual.
                if (this.PermiteLancamentoFrequencia && DateTime.Now < DataLimiteChamada)
                {
                    if (DateTime.Now >= DataLimiteChamada)
                        return Color.FromHex("#737373");
                    else
                        return Color.FromHex("#4d4d4d");
                }
                else
                {
                    // Reading this color has a side effect: once DataAtual passes the deadline, it
                    // sets PermiteLancamentoFrequencia to false, which raises PropertyChanged
                    // during a get.
                    if (DataAtual > DataLimiteChamada)
                    {
                        PermiteLancamentoFrequencia = false;
                        return Color.FromHex("#999999");
                    }
                    else
                        return Color.FromHex("#4d4d4d");
                }
            }
        }
        public string StringHoje
        {
            get
            {
                // Compares day, month and two-digit year as text against DateTime.Now, not
                // DataAtual, so the time of day is ignored.
                if (DateTime.Now.ToString("dd/MM/yy") == DataAula.ToString("dd/MM/yy"))
                    return "(Hoje)";
                else
                    return string.Empty;
            }
        }

        public bool SalvoSomenteLocal
        {
            get { return _salvoSomenteLocal; }
            set
            {
                _salvoSomenteLocal = value;
                RaisedPropertyChanged(() => SalvoSomenteLocal);
            }
        }
        #endregion Propriedades

        #region Expressão Regular

        /// <summary>
        /// [0-59] is a class of the characters 0 to 5 and 9, followed by one or more word
        /// characters; each run such as "08" becomes one match.
        /// </summary>
        private string patternHourRegex = @"([0-59])\w+";
        Regex rgx;
        MatchCollection matchCollection;
        #endregion Expressão Regular
    }
}
