using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página da aba Mais do professor.
    /// </summary>
    public interface IOpcoesPage : ISMCPage
    {
    }
}
