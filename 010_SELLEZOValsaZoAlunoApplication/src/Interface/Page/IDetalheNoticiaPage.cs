using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de detalhe de uma notícia.
    /// </summary>
    public interface IDetalheNoticiaPage : ISMCPage
    {
    }
}
