namespace SELLEZO.Framework.Mobile.UI.CustomControls.Modal.Interfaces
{
    /// <summary>
    /// Modal aberto sobre a página.
    /// </summary>
    public interface ISMCModal
    {
        void Hide();
    }
}
