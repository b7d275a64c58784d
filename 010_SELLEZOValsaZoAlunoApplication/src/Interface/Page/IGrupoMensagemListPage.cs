using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página dos grupos de mensagens.
    /// </summary>
    public interface IGrupoMensagemListPage : ISMCPage
    {
    }
}
