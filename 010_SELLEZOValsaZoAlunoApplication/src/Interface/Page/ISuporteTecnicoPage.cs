using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do suporte técnico.
    /// </summary>
    public interface ISuporteTecnicoPage : ISMCPage
    {
    }
}
