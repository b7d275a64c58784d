/*
 * Plain bindable record for a class: identifiers, display texts, and several flags and settings.
 * It holds no logic. Every property stores its value and notifies only itself, and no flag is
 * derived from another. Callers must keep related values consistent themselves, for example
 * DiarioFechado with PermiteFechamentoDiario, or DisciplinaSemNota with
 * ExibeMensagemDisciplinaSemNota.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    /// <summary>
    /// Turma do professor na aba Notas, com as permissões de lançamento de notas, de fechamento
    /// do diário e a sincronização EAD.
    /// </summary>
    public class TurmaViewModel : SELLEZOSimpleViewModel
    {
        #region Variáveis

        /// <summary>
        /// Codigo and SeqTurma are separate longs that this record never relates, so check which
        /// one a service call expects before passing it.
        /// </summary>
        private long _codigo;
        private long _seqTurma;
        private int _anoTurma;
        private int _semestreTurma;
        private string _nomeDisciplina;
        /// <summary>
        /// Stored ready-made rather than built from SeqTurma, AnoTurma and SemestreTurma, so it
        /// changes only when set directly.
        /// </summary>
        private string _codigoTurmaFormatado;
        /// <summary>
        /// DescricaoTurno and Turno are both strings kept side by side; neither is filled from the
        /// other.
        /// </summary>
        private string _descricaoTurno;
        private string _turno;
        private string _codigoCursoUnidade;
        private string _nomeCurso;
        private string _nomeUnidade;
        /// <summary>
        /// Independent of PermiteFechamentoDiario: setting one never clears or sets the other.
        /// </summary>
        private bool _diarioFechado;
        /// <summary>
        /// An int, not a bool like the neighbouring flags, so it can hold more than two values;
        /// nothing in this class interprets them.
        /// </summary>
        private int _fechaDiarioWeb;
        private bool _disciplinaSemNota;
        private bool _permiteLancamentoNota;
        private bool _permiteFechamentoDiario;
        private bool _sincronizaEAD;
        /// <summary>
        /// Kept as text, so it is shown as received and cannot be compared or reformatted here
        /// without first parsing it.
        /// </summary>
        private string _dataAtualizacaoEAD;
        /// <summary>
        /// Stored apart from DisciplinaSemNota, so a class can be marked without grades while the
        /// message stays hidden, or the reverse.
        /// </summary>
        private bool _exibeMensagemDisciplinaSemNota;

        #endregion

        #region Propriedades

        public long Codigo
        {
            get { return _codigo; }
            set
            {
                _codigo = value;
                RaisedPropertyChanged(() => Codigo);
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

        public string NomeDisciplina
        {
            get { return _nomeDisciplina; }
            set
            {
                _nomeDisciplina = value;
                RaisedPropertyChanged(() => NomeDisciplina);
            }
        }

        public string CodigoTurmaFormatado
        {
            get { return _codigoTurmaFormatado; }
            set
            {
                _codigoTurmaFormatado = value;
                RaisedPropertyChanged(() => CodigoTurmaFormatado);
            }
        }

        public string DescricaoTurno
        {
            get { return _descricaoTurno; }
            set
            {
                _descricaoTurno = value;
                RaisedPropertyChanged(() => DescricaoTurno);
            }
        }

        public string Turno
        {
            get { return _turno; }
            set
            {
                _turno = value;
                RaisedPropertyChanged(() => Turno);
            }
        }

        public string CodigoCursoUnidade
        {
            get { return _codigoCursoUnidade; }
            set
            {
                _codigoCursoUnidade = value;
                RaisedPropertyChanged(() => CodigoCursoUnidade);
            }
        }

        public string NomeCurso
        {
            get { return _nomeCurso; }
            set
            {
                _nomeCurso = value;
                RaisedPropertyChanged(() => NomeCurso);
            }
        }

        public string NomeUnidade
        {
            get { return _nomeUnidade; }
            set
            {
                _nomeUnidade = value;
                RaisedPropertyChanged(() => NomeUnidade);
            }
        }

        public bool DiarioFechado
        {
            get { return _diarioFechado; }
            set
            {
                _diarioFechado = value;
                RaisedPropertyChanged(() => DiarioFechado);
            }
        }

        public int FechaDiarioWeb
        {
            get { return _fechaDiarioWeb; }
            set
            {
                _fechaDiarioWeb = value;
                RaisedPropertyChanged(() => FechaDiarioWeb);
            }
        }

        public bool DisciplinaSemNota
        {
            get { return _disciplinaSemNota; }
            set
            {
                _disciplinaSemNota = value;
                RaisedPropertyChanged(() => DisciplinaSemNota);
            }
        }

        public bool PermiteLancamentoNota
        {
            get { return _permiteLancamentoNota; }
            set
            {
                _permiteLancamentoNota = value;
                RaisedPropertyChanged(() => PermiteLancamentoNota);
            }
        }

        public bool PermiteFechamentoDiario
        {
            get { return _permiteFechamentoDiario; }
            set
            {
                _permiteFechamentoDiario = value;
                RaisedPropertyChanged(() => PermiteFechamentoDiario);
            }
        }

        public bool SincronizaEAD
        {
            get { return _sincronizaEAD; }
            set
            {
                _sincronizaEAD = value;
                RaisedPropertyChanged(() => SincronizaEAD);
            }
        }

        public string DataAtualizacaoEAD
        {
            get { return _dataAtualizacaoEAD; }
            set
            {
                _dataAtualizacaoEAD = value;
                RaisedPropertyChanged(() => DataAtualizacaoEAD);
            }
        }

        public bool ExibeMensagemDisciplinaSemNota
        {
            get { return _exibeMensagemDisciplinaSemNota; }
            set
            {
                _exibeMensagemDisciplinaSemNota = value;
                RaisedPropertyChanged(() => ExibeMensagemDisciplinaSemNota);
            }
        }

        #endregion
    }
}
