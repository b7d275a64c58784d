namespace SELLEZO.SGAProfessor.Core.PushNotification
{
    /// <summary>
    /// Holds the push token. A new instance starts with a null Token.
    /// </summary>
    public class PushInfo
    {
        #region Inicializador

        public PushInfo()
        {

        }

        #endregion

        #region Propridades

        /// <summary>
        ///  Token gerado para envioa as notificações push.
        /// </summary>
        public string Token { set; get; }

        #endregion
    }
}
