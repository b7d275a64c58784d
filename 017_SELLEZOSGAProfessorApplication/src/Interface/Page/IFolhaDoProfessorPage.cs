using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página da folha do professor.
    /// </summary>
    public interface IFolhaDoProfessorPage : ISMCPage
    {
    }
}
