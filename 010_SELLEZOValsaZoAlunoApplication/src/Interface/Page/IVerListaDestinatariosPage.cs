using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página (modal) com a lista de destinatários de uma mensagem.
    /// </summary>
    public interface IVerListaDestinatariosPage : ISMCPage
    {
    }
}
