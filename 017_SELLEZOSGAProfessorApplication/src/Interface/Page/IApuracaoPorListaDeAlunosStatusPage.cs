using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de lançamento do status dos alunos de uma disciplina sem nota.
    /// </summary>
    public interface IApuracaoPorListaDeAlunosStatusPage : ISMCPage
    {
    }
}
