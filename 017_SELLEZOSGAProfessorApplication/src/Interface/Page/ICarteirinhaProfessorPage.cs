using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página da carteirinha virtual do professor.
    /// </summary>
    public interface ICarteirinhaProfessorPage : ISMCPage
    {
    }
}
