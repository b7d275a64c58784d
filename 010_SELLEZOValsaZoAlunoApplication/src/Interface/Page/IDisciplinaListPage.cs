using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página com a lista de disciplinas (notas, material didático e plano de ensino).
    /// </summary>
    public interface IDisciplinaListPage : ISMCPage
    {
    }
}
