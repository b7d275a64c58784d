using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de seleção do horário para a chamada.
    /// </summary>
    public interface IHorarioSelecaoListPage : ISMCPage
    {
    }
}
