using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página da apresentação da instituição.
    /// </summary>
    public interface IApresentacaoDorraNorPage : ISMCPage
    {
    }
}
