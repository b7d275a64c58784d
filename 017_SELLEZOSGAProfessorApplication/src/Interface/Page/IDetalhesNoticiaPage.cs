using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de detalhe de uma notícia.
    /// </summary>
    public interface IDetalhesNoticiaPage : ISMCPage
    {
    }
}
