using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do resumo da negociação de parcelas.
    /// </summary>
    public interface IResumoNegociacaoPage : ISMCPage
    {
    }
}
