using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página de detalhe de uma forma de ingresso.
    /// </summary>
    public interface IFormaDeIngressoDetalhePage : ISMCPage
    {
    }
}
