using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página das avaliações e dos alunos de uma turma.
    /// </summary>
    public interface IAvaliacaoListPage : ISMCPage
    {
    }
}
