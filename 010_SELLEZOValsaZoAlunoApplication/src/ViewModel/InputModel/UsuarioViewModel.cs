/*
 * Holds a student's profile data: registration number, student, course and unit names, an origin
 * code and the academic shift. All of these except Turno raise change notifications when set.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Services.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel
{
    public class UsuarioViewModel : SELLEZOSimpleViewModel
    {
        /// <summary>
        /// Plain auto-property; setting Turno raises no change notification, unlike the other
        /// properties of this class.
        /// </summary>
        public AcademicoTurno Turno { get; set; }

        private int _codOrigem;
        /// <summary>
        /// Integer origin code; it raises a change notification on each set, even when the value is
        /// unchanged.
        /// </summary>
        public int CodOrigem
        {
            get
            {
                return _codOrigem;
            }
            set
            {
                _codOrigem = value;
                RaisedPropertyChanged(() => CodOrigem);
            }
        }

        private string _matricula;
        /// <summary>
        /// Kept as a string, so leading zeros or letters in the registration are preserved.
        /// </summary>
        public string Matricula
        {
            get
            {
                return _matricula;
            }
            set
            {
                _matricula = value;
                RaisedPropertyChanged(() => Matricula);
            }
        }

        private string _nomeAluno;
        public string NomeAluno
        {
            get
            {
                return _nomeAluno;
            }
            set
            {
                _nomeAluno = value;
                RaisedPropertyChanged(() => NomeAluno);
            }
        }

        private string _nomeCurso;
        public string NomeCurso
        {
            get
            {
                return _nomeCurso;
            }
            set
            {
                _nomeCurso = value;
                RaisedPropertyChanged(() => NomeCurso);
            }
        }

        private string _nomeUnidade;
        public string NomeUnidade
        {
            get
            {
                return _nomeUnidade;
            }
            set
            {
                _nomeUnidade = value;
                RaisedPropertyChanged(() => NomeUnidade);
            }
        }
    }
}
