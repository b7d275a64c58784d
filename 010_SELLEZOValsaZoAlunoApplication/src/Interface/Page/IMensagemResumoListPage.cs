using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do resumo das mensagens de um grupo.
    /// </summary>
    public interface IMensagemResumoListPage : ISMCPage
    {
    }
}
