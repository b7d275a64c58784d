using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página das credenciais de acesso.
    /// </summary>
    public interface ICredencialDeAcessoPage : ISMCPage
    {
    }
}
