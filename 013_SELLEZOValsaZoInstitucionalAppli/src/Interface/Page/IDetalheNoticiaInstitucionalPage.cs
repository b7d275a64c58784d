using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página de detalhe de uma notícia (web view do seu endereço).
    /// </summary>
    public interface IDetalheNoticiaInstitucionalPage : ISMCPage
    {
    }
}
