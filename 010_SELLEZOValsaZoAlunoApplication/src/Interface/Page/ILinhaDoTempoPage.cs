using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página da linha do tempo do aluno stricto sensu.
    /// </summary>
    public interface ILinhaDoTempoPage : ISMCPage
    {
    }
}
