/*
 * Page contract extending ISMCPage with a settable ToolbarItem that is exposed as BackButtonItem.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    public interface INoticiaListPage : ISMCPage
    {
        ToolbarItem BackButtonItem { get; set; }
    }
}
