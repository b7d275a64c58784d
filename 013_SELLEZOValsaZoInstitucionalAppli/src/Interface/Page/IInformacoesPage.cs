using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página de informações (aba Informações).
    /// </summary>
    public interface IInformacoesPage : ISMCPage
    {
    }
}
