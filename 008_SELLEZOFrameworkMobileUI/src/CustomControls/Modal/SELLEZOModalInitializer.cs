namespace SELLEZO.Framework.Mobile.UI.CustomControls.Modal
{
    /// <summary>
    /// Dados de abertura de uma página como modal.
    /// </summary>
    public class SELLEZOModalInitializer
    {
    }
}
