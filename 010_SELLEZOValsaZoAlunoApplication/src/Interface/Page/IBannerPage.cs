using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página (modal) do banner de um questionário pendente.
    /// </summary>
    public interface IBannerPage : ISMCPage
    {
    }
}
