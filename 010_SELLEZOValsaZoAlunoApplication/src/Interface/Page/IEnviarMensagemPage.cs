using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de escrita, resposta ou encaminhamento de uma mensagem.
    /// </summary>
    public interface IEnviarMensagemPage : ISMCPage
    {
    }
}
