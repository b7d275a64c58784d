using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página de detalhe de uma unidade.
    /// </summary>
    public interface IUnidadeDetalhePage : ISMCPage
    {
    }
}
