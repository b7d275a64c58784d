/*
 * Holds one evaluation's editable fields for binding, and each notifying setter reports its change
 * through the base class's RaisedPropertyChanged. The setters trigger one another. Setting either
 * web date runs ValidarEntragaViewWeb, which fills missing hours from the dates and switches
 * IsEntregaViaInternet on. The hour setters fold their hour and minute back into the dates, so
 * they re-enter the date setters. IsEntregaViaInternet in turn clears or seeds those dates and
 * hours. Setting TipoAvaliacao or ItemSelecionado runs AlterarVisibilidadePorTipoDeAvaliacao,
 * which sets the visibility flags and weights for that type, and ReavaliacaoPorModulo locks or
 * unlocks the two weights.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    /// <summary>
    /// Newtonsoft.Json writes Sigla, Valor and Descricao under the names given in their
    /// JsonProperty attributes and skips the three computed display strings; every other public
    /// property keeps its own name.
    /// </summary>
    [JsonObject("RootObject")]
    public class AvaliacaoViewModel : SELLEZOSimpleViewModel
    {
        #region [ Properties ]

        #region Private
        private int _id;
        private int _seqAvaliacao;
        private long _seqTurma;
        private int _anoTurma;
        private int _semestreTurma;
        /// <summary>
        /// Starts at the creation time, but the getter cuts it to the date, so a new instance
        /// reports today at midnight until it is changed.
        /// </summary>
        private DateTime? _dataAvaliacao = DateTime.Now;
        private DateTime? _dataInicioWeb;
        private TimeSpan? _horaAvaliacaoInicio;
        private DateTime? _dataFimWeb;
        private TimeSpan? _horaAvaliacaoFim;
        private string _sigla;
        private string _valor;
        private string _descricao;
        private decimal? _nota;
        private string _observacao;
        private string _pesoReavaliacao;
        private string _pesoNotaParcial;
        private bool _isEntregaViaInternet;
        private bool _isBtnEntregaViaInternetVisible;
        private bool _isDetalhamentoInstrucaoesVisible;
        private bool _isPesoNotaParcialVisible;
        private bool _isPesoReavaliacaoVisible;
        private bool _isPesoNotaParcialEnabled;
        private bool _isPesoReavaliacaoEnable;
        /// <summary>
        /// These two start as false rather than null, so the ReavaliacaoPorModulo != true test in
        /// AlterarVisibilidadePorTipoDeAvaliacao holds for a new instance.
        /// </summary>
        private bool? _naoSubstituiReavaliacaoSeMenor = false;
        private bool? _reavaliacaoPorModulo = false;
        private bool _isNaoSubistituirReavaliacaoMenorVisible;
        private bool _isReavaliacaoPorModuloVisible;
        private int? _tipoAvaliacao;
        private TipoDeAvaliacao _itemSelecionado;
        #endregion Private

        /// <summary>
        /// Plain auto-properties: setting them raises no change notification, and ValorProva reads
        /// DisciplinaSemNota afresh on each get.
        /// </summary>
        public bool DisciplinaSemNota { get; set; }
        public int? CodPessoaProfessor { get; set; }

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisedPropertyChanged(() => Id);
            }
        }

        public int SeqAvaliacao
        {
            get { return _seqAvaliacao; }
            set
            {
                _seqAvaliacao = value;
                RaisedPropertyChanged(() => SeqAvaliacao);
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

        public int AnoTurma
        {
            get { return _anoTurma; }
            set
            {
                _anoTurma = value;
                RaisedPropertyChanged(() => AnoTurma);
            }
        }

        public int SemestreTurma
        {
            get { return _semestreTurma; }
            set
            {
                _semestreTurma = value;
                RaisedPropertyChanged(() => SemestreTurma);
            }
        }

        public DateTime? DataAvaliacao
        {
            // Drops the time of day, so a stored value with 14:30 as its time comes back at
            // midnight of that day, and null passes through; DataAvaliacaoFormatada depends on
            // this midnight value when it strips " 00:00:00".
            get { return _dataAvaliacao != null ? _dataAvaliacao.Value.Date : _dataAvaliacao; }
            set
            {
                _dataAvaliacao = value;
                RaisedPropertyChanged(() => DataAvaliacao);
            }
        }

        public DateTime? DataInicioWeb
        {
            get { return _dataInicioWeb; }
            set
            {
                _dataInicioWeb = value;
                // Runs before the notification, so by the time DataInicioWeb is announced the
                // hours and IsEntregaViaInternet may already have changed through nested setter
                // calls.
                ValidarEntragaViewWeb();
                RaisedPropertyChanged(() => DataInicioWeb);
            }
        }

        public TimeSpan? HoraAvaliacaoInicio
        {
            get { return _horaAvaliacaoInicio; }
            set
            {
                // The field is stored before the date is rebuilt because rebuilding re-enters the
                // DataInicioWeb setter and ValidarEntragaViewWeb, which then finds this hour set
                // and does not assign it again, ending the chain.
                _horaAvaliacaoInicio = value;
                if (DataInicioWeb != null && _horaAvaliacaoInicio != null)
                {
                    // Keeps the day and takes hour and minute from the TimeSpan, dropping seconds
                    // and any whole days; e.g. a date at midnight with 14:35:50 becomes that day
                    // at 14:35:00. With no date yet, the hour is only stored.
                    DataInicioWeb = new DateTime(DataInicioWeb.Value.Year, DataInicioWeb.Value.Month, DataInicioWeb.Value.Day,
                        _horaAvaliacaoInicio.Value.Hours, _horaAvaliacaoInicio.Value.Minutes, 0);
                }

                RaisedPropertyChanged(() => HoraAvaliacaoInicio);
            }
        }

        public DateTime? DataFimWeb
        {
            get { return _dataFimWeb; }
            set
            {
                _dataFimWeb = value;
                ValidarEntragaViewWeb();
                RaisedPropertyChanged(() => DataFimWeb);
            }
        }

        public TimeSpan? HoraAvaliacaoFim
        {
            get { return _horaAvaliacaoFim; }
            set
            {
                // Same order as HoraAvaliacaoInicio: the field is set first so the re-entered
                // DataFimWeb setter finds the hour present, and the merge keeps the day with zero
                // seconds.
                _horaAvaliacaoFim = value;
                if (DataFimWeb != null && _horaAvaliacaoFim != null)
                {
                    DataFimWeb = new DateTime(DataFimWeb.Value.Year, DataFimWeb.Value.Month, DataFimWeb.Value.Day,
                        _horaAvaliacaoFim.Value.Hours, _horaAvaliacaoFim.Value.Minutes, 0);
                }

                RaisedPropertyChanged(() => HoraAvaliacaoFim);
            }
        }

        [JsonProperty(PropertyName = "SiglaAvaliacao")]
        public string Sigla
        {
            get { return _sigla; }
            set
            {
                _sigla = value;
                RaisedPropertyChanged(() => Sigla);
            }
        }

        [JsonProperty(PropertyName = "ValorAvaliacao")]
        public string Valor
        {
            get { return _valor; }
            set
            {
                _valor = value;
                RaisedPropertyChanged(() => Valor);
            }
        }

        [JsonProperty(PropertyName = "DescricaoAvaliacao")]
        public string Descricao
        {
            get { return _descricao; }
            set
            {
                _descricao = value;
                RaisedPropertyChanged(() => Descricao);
            }
        }

        public decimal? Nota
        {
            get { return _nota; }
            set
            {
                _nota = value;
                RaisedPropertyChanged(() => Nota);
            }
        }

        [JsonIgnore]
        public string ValorProva => DisciplinaSemNota ? "S/N" : Valor + " Pts";

        [JsonIgnore]
        public string DataAvaliacaoFormatada => Sigla.Trim() + " - " + (string.IsNullOrEmpty(DataAvaliacao.ToString()) ? string.Empty : DataAvaliacao.ToString().Replace(" 00:00:00", "")).Trim();

        [JsonIgnore]
        public string DescricaoEDataAvaliacao => " " + Descricao.Trim() + " - " + DataAvaliacaoFormatada.Trim();

        public bool IsEntregaViaInternet
        {
            get
            {
                return _isEntregaViaInternet;
            }
            set
            {
                // Caso o mesmo esteje sendo desabilitado, deve limpar os campos
                if (!value)
                {
                    // Dates are cleared before the hours so the hour setters find no date to
                    // rebuild; with the dates null, ValidarEntragaViewWeb does nothing, so the
                    // flag is not switched back on during this branch.
                    DataAvaliacao = DateTime.Now;
                    DataInicioWeb = null;
                    DataFimWeb = null;
                    HoraAvaliacaoInicio = null;
                    HoraAvaliacaoFim = null;
                }
                else
                {
                    // Caso ativo e não tenha parametros utilize as atividades
                    if (DataFimWeb == null)
                    {
                        // The hours are set before either date is assigned in this branch, and
                        // since DataFimWeb is null the end hour is only stored.
                        HoraAvaliacaoInicio = DateTime.Now.TimeOfDay;
                        HoraAvaliacaoFim = DateTime.Now.TimeOfDay;

                        DataAvaliacao = DataFimWeb;

                        DataInicioWeb = DateTime.Now.Date;
                        // Assigned last because this is the first point where both dates exist:
                        // ValidarEntragaViewWeb then finds both hours set and re-enters this
                        // setter with true, which only stores the flag since DataFimWeb is no
                        // longer null.
                        DataFimWeb = DateTime.Now.Date;
                    }
                }

                _isEntregaViaInternet = value;
                RaisedPropertyChanged(() => IsEntregaViaInternet);
            }
        }
        public string Observacao
        {
            get { return _observacao; }
            set
            {
                _observacao = value;
                RaisedPropertyChanged(() => Observacao);
            }
        }

        public TipoDeAvaliacao ItemSelecionado
        {
            get { return _itemSelecionado; }
            set
            {
                _itemSelecionado = value;
                // A null selection only notifies. Otherwise the type goes through Convert.ToInt32
                // and is applied without the > 0 check the TipoAvaliacao setter makes, so a type
                // of 0 still makes the delivery button visible.
                if (_itemSelecionado != null)
                {
                    AlterarVisibilidadePorTipoDeAvaliacao(Convert.ToInt32(_itemSelecionado.TipoAvaliacao));
                }
                RaisedPropertyChanged(() => ItemSelecionado);
            }
        }

        public string PesoReavaliacao
        {
            get { return _pesoReavaliacao; }
            set
            {
                // Dots become spaces and the ends are trimmed, so "5." is stored as "5"; null and
                // empty are stored unchanged, which is how AlterarVisibilidadePorTipoDeAvaliacao
                // clears the field.
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Replace('.', ' ').Trim();
                }

                _pesoReavaliacao = value;
                RaisedPropertyChanged(() => PesoReavaliacao);
            }
        }

        public string PesoNotaParcial
        {
            get { return _pesoNotaParcial; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Same normalisation as PesoReavaliacao.
                    value = value.Replace('.', ' ').Trim();
                }

                _pesoNotaParcial = value;
                RaisedPropertyChanged(() => PesoNotaParcial);
            }
        }

        public int? TipoAvaliacao
        {
            get
            {
                return _tipoAvaliacao;
            }
            set
            {
                _tipoAvaliacao = value;
                // Null and values of zero or below are stored and notified but leave the
                // visibility flags and weights untouched.
                if (_tipoAvaliacao != null)
                {
                    if (_tipoAvaliacao > 0)
                    {
                        AlterarVisibilidadePorTipoDeAvaliacao(Convert.ToInt32(_tipoAvaliacao));
                    }
                }
                RaisedPropertyChanged(() => TipoAvaliacao);
            }
        }

        public bool? NaoSubstituiReavaliacaoSeMenor
        {
            get { return _naoSubstituiReavaliacaoSeMenor; }
            set
            {
                _naoSubstituiReavaliacaoSeMenor = value;
                RaisedPropertyChanged(() => NaoSubstituiReavaliacaoSeMenor);
            }
        }

        public bool? ReavaliacaoPorModulo
        {
            get { return _reavaliacaoPorModulo; }
            set
            {
                _reavaliacaoPorModulo = value;

                // Only true forces both weights to "0" and locks them; false and null unlock them
                // but keep whatever values they hold.
                if(_reavaliacaoPorModulo == true)
                {
                    PesoReavaliacao = "0";
                    PesoNotaParcial = "0";
                    IsPesoNotaParcialEnabled = false;
                    IsPesoReavaliacaoEnabled = false;
                }
                else
                {
                    IsPesoNotaParcialEnabled = true;
                    IsPesoReavaliacaoEnabled = true;
                }

                RaisedPropertyChanged(() => ReavaliacaoPorModulo);
            }
        }

        public bool IsBtnEntregaViaInternetVisible
        {
            get
            {
                return _isBtnEntregaViaInternetVisible;
            }
            set
            {
                _isBtnEntregaViaInternetVisible = value;
                RaisedPropertyChanged(() => IsBtnEntregaViaInternetVisible);
            }
        }

        public bool IsDetalhamentoInstrucaoesVisible
        {
            get
            {
                return _isDetalhamentoInstrucaoesVisible;
            }
            set
            {
                _isDetalhamentoInstrucaoesVisible = value;
                RaisedPropertyChanged(() => IsDetalhamentoInstrucaoesVisible);
            }
        }

        public bool IsPesoNotaParcialVisible
        {
            get
            {
                return _isPesoNotaParcialVisible;
            }
            set
            {
                _isPesoNotaParcialVisible = value;
                RaisedPropertyChanged(() => IsPesoNotaParcialVisible);
            }
        }

        public bool IsPesoReavaliacaoVisible
        {
            get
            {
                return _isPesoReavaliacaoVisible;
            }
            set
            {
                _isPesoReavaliacaoVisible = value;
                RaisedPropertyChanged(() => IsPesoReavaliacaoVisible);
            }
        }

        public bool IsPesoReavaliacaoEnabled
        {
            get
            {
                return _isPesoReavaliacaoEnable;
            }
            set
            {
                _isPesoReavaliacaoEnable = value;
                RaisedPropertyChanged(() => IsPesoReavaliacaoEnabled);
            }
        }

        public bool IsPesoNotaParcialEnabled
        {
            get
            {
                return _isPesoNotaParcialEnabled;
            }
            set
            {
                _isPesoNotaParcialEnabled = value;
                RaisedPropertyChanged(() => IsPesoNotaParcialEnabled);
            }
        }

        public bool IsNaoSubistituirReavaliacaoMenorVisible
        {
            get
            {
                return _isNaoSubistituirReavaliacaoMenorVisible;
            }
            set
            {
                _isNaoSubistituirReavaliacaoMenorVisible = value;
                RaisedPropertyChanged(() => IsNaoSubistituirReavaliacaoMenorVisible);
            }
        }

        public bool IsReavaliacaoPorModuloVisible
        {
            get
            {
                return _isReavaliacaoPorModuloVisible;
            }
            set
            {
                _isReavaliacaoPorModuloVisible = value;

                // Showing this option locks only the partial-grade weight; hiding it changes no
                // enabled flag.
                if (_isReavaliacaoPorModuloVisible)
                {
                    IsPesoNotaParcialEnabled = false;
                    _isPesoNotaParcialEnabled = false;
                }

                RaisedPropertyChanged(() => IsReavaliacaoPorModuloVisible);
            }
        }
        #endregion

        #region[Métodos]
        /// <summary>
        /// Metodo que valida se os campos de horario foi informado
        /// caso contrario ira utilizar as datas dos mesmos
        /// </summary>
        public void ValidarEntragaViewWeb()
        {
            // Acts only when both dates are set, so assigning the start date alone does nothing.
            // Each missing hour is taken from its date's time of day, and its setter rebuilds that
            // date and re-enters this method. The nested run skips any hour already filled, so the
            // chain ends after at most two rebuilds, and IsEntregaViaInternet may be set to true
            // more than once.
            if (DataInicioWeb != null && DataFimWeb != null)
            {
                if (HoraAvaliacaoInicio == null)
                    HoraAvaliacaoInicio = DataInicioWeb.Value.TimeOfDay;

                if (HoraAvaliacaoFim == null)
                    HoraAvaliacaoFim = DataFimWeb.Value.TimeOfDay;

                // Setting true while DataFimWeb is present only stores the flag, so this never
                // seeds new dates or hours.
                IsEntregaViaInternet = true;
            }
        }

        /// <summary>
        /// Metodo que ativa os campos de acordo com o tipo de avaliacao selecionada
        /// </summary>
        /// <param name="tipoAvaliacao"></param>
        public void AlterarVisibilidadePorTipoDeAvaliacao(int tipoAvaliacao)
        {
            // Por padrão deve abilitar o botão
            IsBtnEntregaViaInternetVisible = true;

            // Types outside 3 to 7, such as 0, 1 or 2, only get the delivery button shown; every
            // other flag and both weights keep their values.
            switch (tipoAvaliacao)
            {
                case 3:
                case 6:
                    // Turning delivery off first clears both web dates and hours and resets
                    // DataAvaliacao to now. After that, every optional control is hidden and the
                    // weights are emptied. ReavaliacaoPorModulo, NaoSubstituiReavaliacaoSeMenor
                    // and the two enabled flags are left as they were.
                    IsEntregaViaInternet = false;
                    IsBtnEntregaViaInternetVisible = false;
                    IsDetalhamentoInstrucaoesVisible = false;
                    IsPesoNotaParcialVisible = false;
                    IsPesoReavaliacaoVisible = false;
                    IsNaoSubistituirReavaliacaoMenorVisible = false;
                    IsReavaliacaoPorModuloVisible = false;
                    PesoReavaliacao = string.Empty;
                    PesoNotaParcial = string.Empty;
                    break;
                case 4:
                case 5:
                    // With both dates present, switching delivery on only stores the flag; without
                    // them, delivery keeps its current state, unlike cases 3 and 6 which force it
                    // off.
                    if (DataFimWeb != null && DataInicioWeb != null)
                    {
                        IsBtnEntregaViaInternetVisible = true;
                        IsEntregaViaInternet = true;
                    }

                    IsBtnEntregaViaInternetVisible = true;
                    IsDetalhamentoInstrucaoesVisible = false;
                    IsPesoNotaParcialVisible = false;
                    IsPesoReavaliacaoVisible = false;
                    IsNaoSubistituirReavaliacaoMenorVisible = false;
                    IsReavaliacaoPorModuloVisible = false;
                    // The weights are emptied here too, but their enabled flags and
                    // ReavaliacaoPorModulo stay as they were.
                    PesoReavaliacao = string.Empty;
                    PesoNotaParcial = string.Empty;
                    break;
                case 7:
                    // Same delivery handling as cases 4 and 5, but every optional control is shown
                    // and the weights keep their current values.
                    if (DataFimWeb != null && DataInicioWeb != null)
                    {
                        IsBtnEntregaViaInternetVisible = true;
                        IsEntregaViaInternet = true;
                    }

                    IsBtnEntregaViaInternetVisible = true;
                    IsDetalhamentoInstrucaoesVisible = true;
                    IsPesoNotaParcialVisible = true;
                    IsPesoReavaliacaoVisible = true;
                    IsNaoSubistituirReavaliacaoMenorVisible = true;
                    IsReavaliacaoPorModuloVisible = true;

                    // Weights are re-enabled unless ReavaliacaoPorModulo is true, whose setter
                    // forced both to "0" and locked them; the IsReavaliacaoPorModuloVisible setter
                    // above only locks the partial-grade weight.
                    IsPesoNotaParcialEnabled = ReavaliacaoPorModulo != true;
                    IsPesoReavaliacaoEnabled = ReavaliacaoPorModulo != true;
                    break;
            }
        }
        #endregion
    }
}
