using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do boleto de uma parcela.
    /// </summary>
    public interface IDetalhesParcelaFinanceiroPage : ISMCPage
    {
    }
}
