using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Interface da página IAlunoInicioPage 
    /// </summary>
    public interface IAlunoInicioPage : ISMCPage
    {
        /// <summary>
        /// Toolbar item the start page uses as its back button.
        /// </summary>
        ToolbarItem BackButtonItem { get; set; }
    }
}
