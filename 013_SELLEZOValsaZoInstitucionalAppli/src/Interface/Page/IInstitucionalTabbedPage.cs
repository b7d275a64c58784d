using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página de abas do aplicativo institucional.
    /// </summary>
    public interface IInstitucionalTabbedPage : ISMCPage
    {
    }
}
