using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de alteração de senha de uma credencial.
    /// </summary>
    public interface IAlterarSenhaPage : ISMCPage
    {
    }
}
