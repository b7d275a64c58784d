using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página inicial do aplicativo institucional (aba Início).
    /// </summary>
    public interface IInicioPage : ISMCPage
    {
    }
}
