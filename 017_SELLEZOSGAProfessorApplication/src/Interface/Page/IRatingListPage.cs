using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página das avaliações de uma aula.
    /// </summary>
    public interface IRatingListPage : ISMCPage
    {
    }
}
