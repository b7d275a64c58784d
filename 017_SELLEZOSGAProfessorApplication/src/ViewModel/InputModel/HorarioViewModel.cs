/*
 * Bindable record for one time slot: identifiers, the hour as text, a selection flag the screen
 * can toggle, and a collection of grade days. Every setter stores its value and notifies only its
 * own property.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    /// <summary>
    /// Horário de aula de uma turma para a chamada; EhSelecionado indica se entra na chamada.
    /// </summary>
    public class HorarioViewModel : SELLEZOSimpleViewModel, IHorarioViewModel
    {
        #region Variáveis

        private int _id;
        private string _codigoHorario;
        /// <summary>
        /// Hora is kept exactly as given; it is not parsed or checked as a time.
        /// </summary>
        private string _hora;
        /// <summary>
        /// Starts false, so a slot counts as unselected until something sets it.
        /// </summary>
        private bool _ehSelecionado;
        private ObservableCollection<IGradeViewModel> _grades;

        #endregion

        #region Propriedades

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisedPropertyChanged(() => Id);
            }
        }

        public string CodigoHorario
        {
            get { return _codigoHorario; }
            set
            {
                _codigoHorario = value;
                RaisedPropertyChanged(() => CodigoHorario);
            }
        }

        public string Hora
        {
            get { return _hora; }
            set
            {
                _hora = value;
                RaisedPropertyChanged(() => Hora);
            }
        }

        public bool EhSelecionado
        {
            get { return _ehSelecionado; }
            set
            {
                _ehSelecionado = value;
                RaisedPropertyChanged(() => EhSelecionado);
            }
        }

        /// <summary>
        /// Grades here and Horarios in GradeViewModel can refer to each other, but nothing in
        /// either class keeps the two sides in step.
        /// </summary>
        public ObservableCollection<IGradeViewModel> Grades
        {
            get { return _grades; }
            set
            {
                _grades = value;
                RaisedPropertyChanged(() => Grades);
            }
        }

        #endregion
    }
}
