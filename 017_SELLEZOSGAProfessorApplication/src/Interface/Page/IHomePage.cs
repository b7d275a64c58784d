using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página inicial do professor.
    /// </summary>
    public interface IHomePage : ISMCPage
    {
    }
}
