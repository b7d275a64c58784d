using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de configurações do professor.
    /// </summary>
    public interface IConfiguracaoPage : ISMCPage
    {
    }
}
