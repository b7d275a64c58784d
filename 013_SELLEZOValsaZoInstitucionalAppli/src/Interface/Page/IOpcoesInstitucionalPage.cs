using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página do menu de opções institucionais (aba Mais).
    /// </summary>
    public interface IOpcoesInstitucionalPage : ISMCPage
    {
    }
}
