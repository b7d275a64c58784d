using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de abas do professor (Notícias, Frequência, Notas, Comunicação, Mais).
    /// </summary>
    public interface IProfessorTabbedPage : ISMCPage
    {
    }
}
