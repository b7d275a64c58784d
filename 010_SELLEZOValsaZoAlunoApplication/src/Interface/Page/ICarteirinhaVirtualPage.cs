using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página da carteirinha virtual do aluno.
    /// </summary>
    public interface ICarteirinhaVirtualPage : ISMCPage
    {
    }
}
