using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página do menu sobre a instituição.
    /// </summary>
    public interface IADorraNorOpcoesPage : ISMCPage
    {
    }
}
