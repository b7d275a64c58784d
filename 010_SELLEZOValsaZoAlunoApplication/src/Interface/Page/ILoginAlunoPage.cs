using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de login do aluno.
    /// </summary>
    public interface ILoginAlunoPage : ISMCPage
    {
    }
}
