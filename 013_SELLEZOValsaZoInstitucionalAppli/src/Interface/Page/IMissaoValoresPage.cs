using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página da missão e dos valores da instituição.
    /// </summary>
    public interface IMissaoValoresPage : ISMCPage
    {
    }
}
