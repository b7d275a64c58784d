using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do detalhe de uma mensagem do resumo.
    /// </summary>
    public interface IDetalheMensagemPage : ISMCPage
    {
    }
}
