using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de login do professor.
    /// </summary>
    public interface ILoginPage : ISMCPage
    {
    }
}
