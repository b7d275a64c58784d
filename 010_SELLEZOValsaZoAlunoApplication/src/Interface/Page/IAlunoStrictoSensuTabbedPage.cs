using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de abas do aluno stricto sensu (Notas, Material, Linha do Tempo, Mais).
    /// </summary>
    public interface IAlunoStrictoSensuTabbedPage : ISMCPage
    {
    }
}
