using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página dos contatos do Fale Conosco.
    /// </summary>
    public interface IFaleConoscoPage : ISMCPage
    {
    }
}
