using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de cadastro e alteração de uma avaliação.
    /// </summary>
    public interface IAvaliacaoCadastroPage : ISMCPage
    {
    }
}
