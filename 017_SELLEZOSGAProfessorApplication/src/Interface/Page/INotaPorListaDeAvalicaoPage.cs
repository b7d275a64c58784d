using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página das notas de um aluno nas avaliações da turma.
    /// </summary>
    public interface INotaPorListaDeAvalicaoPage : ISMCPage
    {
    }
}
