using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página com os horários semanais do aluno.
    /// </summary>
    public interface IHorarioListPage : ISMCPage
    {
    }
}
