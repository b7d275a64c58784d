using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página dos espelhos de ponto do professor.
    /// </summary>
    public interface IEspelhoDePontoListPage : ISMCPage
    {
    }
}
