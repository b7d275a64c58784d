using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página do histórico de nota e frequência do aluno stricto sensu.
    /// </summary>
    public interface IHistoricoDeNotaFequenciaPage : ISMCPage
    {
    }
}
