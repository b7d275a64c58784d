using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página da lista de formas de ingresso.
    /// </summary>
    public interface IFormasDeIngressoOpcoesPage : ISMCPage
    {
    }
}
