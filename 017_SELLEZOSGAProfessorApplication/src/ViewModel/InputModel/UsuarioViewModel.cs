/*
 * Holds a user name and password as plain auto-properties that raise no change notification.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    public class UsuarioViewModel : SELLEZOSimpleViewModel
    {
        public string UserName { get; set; }

        public string PassWord { get; set; }
    }
}
