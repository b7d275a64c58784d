using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página das mensagens recebidas e enviadas de um grupo.
    /// </summary>
    public interface IHistoricoMensagensPage : ISMCPage
    {
    }
}
