using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página (modal) que exibe um endereço em um WebView.
    /// </summary>
    public interface IGenericWebViewPage : ISMCPage
    {
    }
}
