/*
 * Bindable record of one enrollment, identified by SeqTurma, AnoTurma and SemestreTurma plus
 * SeqMatricula, with Apuracao and StatusMatricula text. Each setter stores its value and raises a
 * change notification through the base class, with no validation or derived values. It can also
 * hold its AlunoViewModel and a collection of NotaViewModel items, and both stay null until
 * assigned.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    public class MatriculaViewModel : SELLEZOSimpleViewModel
    {
        #region Atributos privados

        private int _id;
        /// <summary>
        /// The sequence identifiers are long, while Id and the year and semester fields are int.
        /// </summary>
        private long _seqTurma;
        private int _anoTurma;
        private int _semestreTurma;
        private int _codigoAluno;
        private long _seqMatricula;
        private string _apuracao;
        private string _statusMatricula;

        private AlunoViewModel _aluno;
        private ObservableCollection<NotaViewModel> _apuracoes;
        #endregion

        #region Atributos públicos
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                RaisedPropertyChanged(() => Id);
            }
        }
        public long SeqTurma
        {
            get
            {
                return _seqTurma;
            }
            set
            {
                _seqTurma = value;
                RaisedPropertyChanged(() => SeqTurma);
            }
        }
        public int AnoTurma
        {
            get
            {
                return _anoTurma;
            }
            set
            {
                _anoTurma = value;
                RaisedPropertyChanged(() => AnoTurma);
            }
        }
        public int SemestreTurma
        {
            get
            {
                return _semestreTurma;
            }
            set
            {
                _semestreTurma = value;
                RaisedPropertyChanged(() => SemestreTurma);
            }
        }
        /// <summary>
        /// This is stored as int, whereas AlunoViewModel.CodigoAluno is a string, so matching an
        /// enrollment to a student needs a conversion between the two.
        /// </summary>
        public int CodigoAluno
        {
            get
            {
                return _codigoAluno;
            }
            set
            {
                _codigoAluno = value;
                RaisedPropertyChanged(() => CodigoAluno);
            }
        }
        public long SeqMatricula
        {
            get
            {
                return _seqMatricula;
            }
            set
            {
                _seqMatricula = value;
                RaisedPropertyChanged(() => SeqMatricula);
            }
        }
        public string Apuracao
        {
            get
            {
                return _apuracao;
            }
            set
            {
                _apuracao = value;
                RaisedPropertyChanged(() => Apuracao);
            }
        }
        public string StatusMatricula
        {
            get
            {
                return _statusMatricula;
            }
            set
            {
                _statusMatricula = value;
                RaisedPropertyChanged(() => StatusMatricula);
            }
        }

        /// <summary>
        /// Assigning the student copies no value between the two objects, so this CodigoAluno and
        /// the student's own code are not kept in step.
        /// </summary>
        public AlunoViewModel Aluno
        {
            get
            {
                return _aluno;
            }
            set
            {
                _aluno = value;
                RaisedPropertyChanged(() => Aluno);
            }
        }
        /// <summary>
        /// Replacing the whole collection raises Apuracoes. Adding or removing items raises only
        /// the collection's own CollectionChanged events.
        /// </summary>
        public ObservableCollection<NotaViewModel> Apuracoes
        {
            get
            {
                return _apuracoes;
            }
            set
            {
                _apuracoes = value;
                RaisedPropertyChanged(() => Apuracoes);
            }
        }
        #endregion
    }
}
