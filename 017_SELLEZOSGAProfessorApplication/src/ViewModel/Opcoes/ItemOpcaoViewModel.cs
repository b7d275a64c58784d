/*
 * One row of the settings list: a numeric Id that selects the action, a description, and an icon
 * that notifies the view when replaced.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Opcoes
{
    public class ItemOpcaoViewModel : SELLEZOSimpleViewModel
    {

        private ImageSource _icone;

        public int Id { get; set; }

        public string Descricao { get; set; }

        public ImageSource Icone
        {
            get
            {
                return _icone;
            }
            set
            {
                _icone = value;
                RaisedPropertyChanged(() => Icone);
            }
        }
    }
}
