using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página com a lista de notificações da secretaria.
    /// </summary>
    public interface INotificacaoListPage : ISMCPage
    {
    }
}
