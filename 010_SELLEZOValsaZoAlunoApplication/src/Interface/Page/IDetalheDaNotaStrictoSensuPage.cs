using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do detalhe da nota e frequência de uma turma stricto sensu.
    /// </summary>
    public interface IDetalheDaNotaStrictoSensuPage : ISMCPage
    {
    }
}
