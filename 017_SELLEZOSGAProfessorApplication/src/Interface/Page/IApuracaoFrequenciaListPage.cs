using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página de lançamento da frequência de uma aula.
    /// </summary>
    public interface IApuracaoFrequenciaListPage : ISMCPage
    {
    }
}
