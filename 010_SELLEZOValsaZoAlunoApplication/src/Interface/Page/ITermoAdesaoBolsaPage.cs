using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página dos termos de concessão de bolsa.
    /// </summary>
    public interface ITermoAdesaoBolsaPage : ISMCPage
    {
    }
}
