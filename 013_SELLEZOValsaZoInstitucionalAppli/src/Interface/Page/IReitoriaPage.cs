using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página da reitoria.
    /// </summary>
    public interface IReitoriaPage : ISMCPage
    {
    }
}
