using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página do local da aula.
    /// </summary>
    public interface ILocalAulaPage : ISMCPage
    {
    }
}
