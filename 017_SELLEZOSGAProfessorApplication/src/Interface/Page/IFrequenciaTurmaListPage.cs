using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página da aba Frequência: turmas para a apuração de frequência.
    /// </summary>
    public interface IFrequenciaTurmaListPage : ISMCPage
    {
    }
}
