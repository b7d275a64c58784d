using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página de detalhe de um item de ensino.
    /// </summary>
    public interface IDetalheEnsinoPage : ISMCPage
    {
    }
}
