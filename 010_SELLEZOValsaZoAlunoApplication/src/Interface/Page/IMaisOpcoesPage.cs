using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do menu Mais opções.
    /// </summary>
    public interface IMaisOpcoesPage : ISMCPage
    {
    }
}
