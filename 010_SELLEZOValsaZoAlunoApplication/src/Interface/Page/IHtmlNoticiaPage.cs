using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página que exibe uma notícia em HTML.
    /// </summary>
    public interface IHtmlNoticiaPage : ISMCPage
    {
    }
}
