namespace SELLEZO.Framework.Mobile.UI.Pages.Interfaces
{
    /// <summary>
    /// Página de conteúdo do framework.
    /// </summary>
    public interface ISMCContentPage : ISMCPage
    {
    }
}
