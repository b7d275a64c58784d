/*
 * Bindable holder for session display options: a list-mode flag, a default flag and a collection
 * of concrete HorarioViewModel items. Each setter stores its value and raises a change
 * notification for that property. The class has no logic beyond this.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System.Collections.ObjectModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    /// <summary>
    /// HorarioSelecaoExibicaoViewModel
    /// </summary>
    public class HorarioSelecaoExibicaoViewModel : SELLEZOSimpleViewModel
    {
        #region Propriedades
        private bool _ehExibirLista;
        private bool _ehPadraoTodosExistentes;
        private ObservableCollection<HorarioViewModel> _horarios;

        /// <summary>
        /// Propriedade que retorna se E exibir lista
        /// </summary>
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
        /// Especifica se e todos estao selecionados
        /// </summary>
        public bool EhPadraoTodosExistentes
        {
            get { return _ehPadraoTodosExistentes; }
            set
            {
                _ehPadraoTodosExistentes = value;
                RaisedPropertyChanged(() => EhPadraoTodosExistentes);
            }
        }

        /// <summary>
        /// Retorna ou especifica o horarios
        /// </summary>
        public ObservableCollection<HorarioViewModel> Horarios
        {
            get { return _horarios; }
            set
            {
                // Typed with the concrete HorarioViewModel, while the other session collections
                // here use IHorarioViewModel.
                _horarios = value;
                RaisedPropertyChanged(() => Horarios);
            }
        }

        #endregion
    }
}
