using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Application.Interface
{
    /// <summary>
    /// Página de seleção do login (aluno ou professor).
    /// </summary>
    public interface ISelecionarLoginPage : ISMCPage
    {
    }
}
