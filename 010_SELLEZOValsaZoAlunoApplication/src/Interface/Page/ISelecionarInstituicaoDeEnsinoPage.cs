using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página de escolha da instituição de ensino e do vínculo do aluno stricto sensu.
    /// </summary>
    public interface ISelecionarInstituicaoDeEnsinoPage : ISMCPage
    {
    }
}
