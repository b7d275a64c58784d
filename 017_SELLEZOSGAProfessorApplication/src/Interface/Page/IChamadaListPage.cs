using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página da chamada de um horário.
    /// </summary>
    public interface IChamadaListPage : ISMCPage
    {
    }
}
