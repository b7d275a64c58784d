using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Interface da página ITurmaStrictoSensuPage
    /// </summary>
    public interface ITurmaStrictoSensuPage : ISMCPage
    {
        /// <summary>
        /// Título
        /// </summary>
        string Titulo { get; set; }
    }
}
