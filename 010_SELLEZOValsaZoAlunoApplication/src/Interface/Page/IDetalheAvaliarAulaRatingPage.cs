using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página (modal) de avaliação de uma aula.
    /// </summary>
    public interface IDetalheAvaliarAulaRatingPage : ISMCPage
    {
    }
}
