using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface
{
    /// <summary>
    /// Página com a lista de faltas que podem ter retificação solicitada.
    /// </summary>
    public interface IListaDeFaltasRetificacaoPage : ISMCPage
    {
    }
}
