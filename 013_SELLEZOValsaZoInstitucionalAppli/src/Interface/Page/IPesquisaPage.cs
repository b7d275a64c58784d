using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página de pesquisa.
    /// </summary>
    public interface IPesquisaPage : ISMCPage
    {
    }
}
