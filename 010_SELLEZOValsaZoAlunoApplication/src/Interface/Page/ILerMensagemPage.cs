using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de leitura de uma mensagem.
    /// </summary>
    public interface ILerMensagemPage : ISMCPage
    {
    }
}
