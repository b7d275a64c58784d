using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página com os materiais didáticos de uma disciplina.
    /// </summary>
    public interface IMateriaisDidaticosListPage : ISMCPage
    {
    }
}
