using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Interface.Page
{
    /// <summary>
    /// Página das turmas para o diário de acompanhamento.
    /// </summary>
    public interface ITurmaDiarioDeAcompanhamentoPage : ISMCPage
    {
    }
}
