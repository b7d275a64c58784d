/*
 * Carries the attendance setup from session selection to the student list.
 * HorarioSelecaoListViewModel fills in the class, day, chosen session, display flags, the session
 * collection and the selected count. It validates this object and passes it to
 * ChamadaListViewModel. That view model reads Turma to query students, Horarios to build each
 * student's sessions, and the two flags to choose the view and the default marking. Each setter
 * raises a change notification for its own property.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.Framework.Mobile.UI.Validation;
using SELLEZO.Framework.Mobile.UI.Validation.Extension;
using SELLEZO.Framework.Mobile.UI.Commands;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    public class ChamadaTurmaViewModel : SELLEZOSimpleViewModel, IChamadaTurmaViewModel
    {
        #region Propriedades

        private TurmaViewModel _turma;
        private string _dia;
        private string _horario;
        private bool _ehExibirLista;
        private bool _ehPadraoTodosPresentes;
        private int _totalHorariosSelecionados;
        private ObservableCollection<IHorarioViewModel> _horarios;

        /// <summary>
        /// Propriedade turma
        /// </summary>
        public TurmaViewModel Turma
        {
            get { return _turma; }
            set
            {
                // Turma is dereferenced without a null check by ChamadaListViewModel when it loads
                // students.
                _turma = value;
                RaisedPropertyChanged(() => Turma);
            }
        }

        /// <summary>
        /// Propriedade que retorna o dia
        /// </summary>
        public string Dia
        {
            get { return _dia; }
            set
            {
                _dia = value;
                RaisedPropertyChanged(() => Dia);
            }
        }

        /// <summary>
        /// Ehs the exibir lista.
        /// </summary>
        public bool EhExibirLista
        {
            get { return _ehExibirLista; }
            set
            {
                // Read by ChamadaListViewModel: true shows the list, and false switches it to the
                // carousel.
                _ehExibirLista = value;
                RaisedPropertyChanged(() => EhExibirLista);
            }
        }

        /// <summary>
        /// Propriedade que retorna o horario
        /// </summary>
        public string Horario
        {
            get { return _horario; }
            set
            {
                _horario = value;
                RaisedPropertyChanged(() => Horario);
            }
        }

        /// <summary>
        /// Eh padrao all present.
        /// </summary>
        public bool EhPadraoTodosPresentes
        {
            get
            {
                return _ehPadraoTodosPresentes;
            }
            set
            {
                // When true, ChamadaListViewModel marks every student selected on its first load.
                _ehPadraoTodosPresentes = value;
                RaisedPropertyChanged(() => EhPadraoTodosPresentes);
            }
        }

        /// <summary>
        /// Horarios
        /// </summary>
        public ObservableCollection<IHorarioViewModel> Horarios
        {
            get { return _horarios; }
            set
            {
                // Receives the same collection instance that HorarioSelecaoListViewModel holds,
                // not a copy.
                _horarios = value;
                RaisedPropertyChanged(() => Horarios);
            }
        }

        /// <summary>
        /// Total horarios selecionados.
        /// </summary>
        public int TotalHorariosSelecionados
        {
            get { return _totalHorariosSelecionados; }
            set
            {
                // Set just before validation. The validation rule registered by
                // HorarioSelecaoListViewModel compares this count against the value 1.
                _totalHorariosSelecionados = value;
                RaisedPropertyChanged(() => TotalHorariosSelecionados);
            }
        }

        #endregion
    }
}
