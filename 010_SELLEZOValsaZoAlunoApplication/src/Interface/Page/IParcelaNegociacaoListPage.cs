using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página das parcelas que podem ser negociadas com cartão.
    /// </summary>
    public interface IParcelaNegociacaoListPage : ISMCPage
    {
    }
}
