/*
 * Holds a bindable professor record: numeric Id, professor and person codes kept as strings, name,
 * email, photo bytes, and the professor's classes and grades. Each setter stores the value and
 * raises a change notification.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel
{
    public class ProfessorViewModel : SELLEZOSimpleViewModel
    {
        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisedPropertyChanged(() => Id);
            }
        }

        private string _codigoProfessor;
        public string CodigoProfessor
        {
            get { return _codigoProfessor; }
            set
            {
                _codigoProfessor = value;
                RaisedPropertyChanged(() => CodigoProfessor);
            }
        }

        private string _codigoPessoa;
        public string CodigoPessoa
        {
            get { return _codigoPessoa; }
            set
            {
                _codigoPessoa = value;
                RaisedPropertyChanged(() => CodigoPessoa);
            }
        }

        private string _nome;
        public string Nome
        {
            get { return _nome; }
            set
            {
                _nome = value;
                RaisedPropertyChanged(() => Nome);
            }
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisedPropertyChanged(() => Email);
            }
        }

        /// <summary>
        /// Assigning a new collection raises the notification; items added to or removed from the
        /// existing ObservableCollection are reported by that collection's own events instead.
        /// </summary>
        private ObservableCollection<TurmaViewModel> _turmas;
        public ObservableCollection<TurmaViewModel> Turmas
        {
            get { return _turmas; }
            set
            {
                _turmas = value;
                RaisedPropertyChanged(() => Turmas);
            }
        }

        private ObservableCollection<GradeViewModel> _grades;
        public ObservableCollection<GradeViewModel> Grades
        {
            get { return _grades; }
            set
            {
                _grades = value;
                RaisedPropertyChanged(() => Grades);
            }
        }
        
        /// <summary>
        /// The byte array is stored by reference, so changing its contents in place raises no
        /// PropertyChanged.
        /// </summary>
        private byte[] _imagem;
        public byte[] Imagem
        {
            get { return _imagem; }
            set
            {
                _imagem = value;
                RaisedPropertyChanged(() => Imagem);
            }
        }
    }
}
