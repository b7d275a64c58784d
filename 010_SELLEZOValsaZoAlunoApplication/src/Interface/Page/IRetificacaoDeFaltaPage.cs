using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página da solicitação de retificação de uma falta.
    /// </summary>
    public interface IRetificacaoDeFaltaPage : ISMCPage
    {
    }
}
