using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página das aulas de uma turma.
    /// </summary>
    public interface IAulasTurmaListPage : ISMCPage
    {
    }
}
