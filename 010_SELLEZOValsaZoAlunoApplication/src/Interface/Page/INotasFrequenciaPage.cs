using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de notas e frequência de uma disciplina.
    /// </summary>
    public interface INotasFrequenciaPage : ISMCPage
    {
    }
}
