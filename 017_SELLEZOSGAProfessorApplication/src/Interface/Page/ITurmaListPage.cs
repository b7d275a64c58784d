using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página da aba Notas: turmas do professor.
    /// </summary>
    public interface ITurmaListPage : ISMCPage
    {
    }
}
