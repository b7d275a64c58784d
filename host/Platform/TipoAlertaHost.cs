// Part of the stand-in for the Android platform's dialogs (see AlertasHost).
namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Kind of dialog a page asked for.
    /// </summary>
    public enum TipoAlertaHost
    {
        /// <summary>
        /// Page.DisplayAlert: answers true (accept) or false (cancel).
        /// </summary>
        Alerta,

        /// <summary>
        /// Page.DisplayActionSheet: answers the text of the chosen button.
        /// </summary>
        Opcoes,

        /// <summary>
        /// Page.DisplayPromptAsync: answers the typed text (accept) or null (cancel).
        /// </summary>
        Texto
    }
}
