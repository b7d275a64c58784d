using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página (modal) de escolha dos destinatários de uma mensagem.
    /// </summary>
    public interface ISelecionarParticipantePage : ISMCPage
    {
    }
}
