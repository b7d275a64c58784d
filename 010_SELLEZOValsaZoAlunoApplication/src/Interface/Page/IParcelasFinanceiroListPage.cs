using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página das parcelas em aberto (emissão do boleto).
    /// </summary>
    public interface IParcelasFinanceiroListPage : ISMCPage
    {
    }
}
