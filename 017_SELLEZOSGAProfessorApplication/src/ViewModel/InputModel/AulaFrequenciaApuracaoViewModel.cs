/*
 * Adds two bindable flags, EhExibirLista and EhTodosPresentes, to AulaFrequenciaViewModel; each
 * setter only stores the value and raises PropertyChanged.
 */
using SELLEZO.SGAProfessor.Domain.Enumerators;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    public class AulaFrequenciaApuracaoViewModel : AulaFrequenciaViewModel
    {
        #region Variáveis

        private bool _ehExibirLista;
        private bool _ehTodosPresentes;

        #endregion Variáveis

        #region Propriedades

        public bool EhExibirLista
        {
            get { return _ehExibirLista; }
            set
            {
                _ehExibirLista = value;
                RaisedPropertyChanged(() => EhExibirLista);
            }
        }

        /// <summary>
        /// Nothing here applies this flag to student rows; it only records and announces the value.
        /// </summary>
        public bool EhTodosPresentes
        {
            get { return _ehTodosPresentes; }
            set
            {
                _ehTodosPresentes = value;
                RaisedPropertyChanged(() => EhTodosPresentes);
            }
        }

        #endregion Propriedades
    }
}
