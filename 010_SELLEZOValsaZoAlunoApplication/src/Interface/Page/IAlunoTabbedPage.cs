using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de abas do aluno da graduação (Início, Nota e Frequência, Calendário, Horários, Mais).
    /// </summary>
    public interface IAlunoTabbedPage : ISMCPage
    {
    }
}
