/*
 * Pairs a student code with a present-or-absent flag, and raises a change notification on every
 * set so bound controls refresh.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System.Linq.Expressions;

namespace SELLEZO.SGAProfessor.Application.ViewModel
{
    public class AusenciaKeyValueViewModel : SELLEZOBaseViewModel
    {
        private int _codigoAluno;
        /// <summary>
        /// Código aluno
        /// </summary>
        public int CodigoAluno
        {
            get { return _codigoAluno; }
            set
            {
                _codigoAluno = value;
                // The notification is raised even when the new value equals the old one, because
                // the setter does not compare them.
                RaisedPropertyChanged(() => CodigoAluno);
            }
        }

        private bool _ehPresente;
        /// <summary>
        /// É presente ou falta.
        /// </summary>
        public bool EhPresente
        {
            get { return _ehPresente; }
            set
            {
                _ehPresente = value;
                RaisedPropertyChanged(() => EhPresente);
            }
        }
    }
}
