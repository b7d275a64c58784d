using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do calendário acadêmico.
    /// </summary>
    public interface ICalendarioListPage : ISMCPage
    {
    }
}
