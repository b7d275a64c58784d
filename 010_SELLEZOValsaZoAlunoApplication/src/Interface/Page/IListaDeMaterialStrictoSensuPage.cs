using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página da lista de material didático de uma turma stricto sensu.
    /// </summary>
    public interface IListaDeMaterialStrictoSensuPage : ISMCPage
    {
    }
}
