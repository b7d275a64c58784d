using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de lançamento das notas de uma avaliação por lista de alunos.
    /// </summary>
    public interface IApuracaoPorListaDeAlunosPage : ISMCPage
    {
    }
}
