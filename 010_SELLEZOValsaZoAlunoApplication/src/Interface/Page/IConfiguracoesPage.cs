using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de configurações do aluno.
    /// </summary>
    public interface IConfiguracoesPage : ISMCPage
    {
    }
}
