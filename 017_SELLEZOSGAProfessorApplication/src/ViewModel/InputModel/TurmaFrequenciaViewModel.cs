/*
 * Bindable record for a class in an attendance list: identifiers, display names and two warning
 * flags, with every setter raising its own change notification. TurmaNomeDisciplina joins
 * SequencialTurma and NomeDisciplina for screen titles. It implements no interface of its own,
 * unlike the schedule and message records.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    /// <summary>
    /// Turma da aba Frequência, com os avisos de aulas fora do prazo e de aulas salvas apenas no
    /// dispositivo.
    /// </summary>
    public class TurmaFrequenciaViewModel : SELLEZOSimpleViewModel
    {
        #region Variáveis

        private long _codigo;
        /// <summary>
        /// The sequence is text here while Codigo is a long, so it is shown exactly as provided,
        /// with no numeric formatting.
        /// </summary>
        private string _sequencialTurma;
        /// <summary>
        /// Ano and SemestreTurma are short, whereas TurmaViewModel uses int for the same data, so
        /// copying values from that record needs an explicit cast.
        /// </summary>
        private short _ano;
        private short _semestreTurma;
        private string _nomeDisciplina;
        private string _turno;
        private string _nomeCurso;
        private string _nomeUnidade;
        /// <summary>
        /// Both warning flags are independent and default to false, so no warning is flagged until
        /// a caller sets one.
        /// </summary>
        private bool _aulasForaDoPrazo;
        private bool _aulaSalvaLocalmente;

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

        public string SequencialTurma
        {
            get { return _sequencialTurma; }
            set
            {
                _sequencialTurma = value;
                RaisedPropertyChanged(() => SequencialTurma);
            }
        }

        public short Ano
        {
            get { return _ano; }
            set
            {
                _ano = value;
                RaisedPropertyChanged(() => Ano);
            }
        }

        public short SemestreTurma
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

        public string Turno
        {
            get { return _turno; }
            set
            {
                _turno = value;
                RaisedPropertyChanged(() => Turno);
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

        public bool AulasForaDoPrazo
        {
            get { return _aulasForaDoPrazo; }
            set
            {
                _aulasForaDoPrazo = value;
                RaisedPropertyChanged(() => AulasForaDoPrazo);
            }
        }

        public bool AulaSalvaLocalmente
        {
            get { return _aulaSalvaLocalmente; }
            set
            {
                _aulaSalvaLocalmente = value;
                RaisedPropertyChanged(() => AulaSalvaLocalmente);
            }
        }

        /// <summary>
        /// Turma e disciplina para os títulos das telas de aulas e de frequência, por exemplo
        /// "123 - Cálculo I".
        /// </summary>
        public string TurmaNomeDisciplina
        {
            // If either part is null its side is empty, e.g. "123 - "; the text is rebuilt on each
            // read and raises no notification of its own.
            get { return string.Format("{0} - {1}", SequencialTurma, NomeDisciplina); }
        }

        #endregion
    }
}
