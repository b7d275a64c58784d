using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página das últimas aulas para avaliar.
    /// </summary>
    public interface IAulaListPage : ISMCPage
    {
    }
}
