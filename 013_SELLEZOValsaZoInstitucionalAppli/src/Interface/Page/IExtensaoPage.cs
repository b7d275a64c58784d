using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página de extensão.
    /// </summary>
    public interface IExtensaoPage : ISMCPage
    {
    }
}
