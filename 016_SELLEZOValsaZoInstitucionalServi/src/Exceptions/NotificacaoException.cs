/*
 * Exception raised when the notification update does not succeed; whatever message a constructor
 * receives, Message always returns the localized notification-service-unavailable text from the
 * resources.
 */
using SELLEZO.Framework.Mobile.Model.Exceptions.Base;
using SELLEZO.ValsaZo.Institucional.Services.Resources;
using System;

namespace SELLEZO.ValsaZo.Institucional.Services.Exceptions
{
    public class NotificacaoException : SELLEZOException
    {
        public NotificacaoException() : base() { }
        public NotificacaoException(string message) : base(string.Empty) { }
        public NotificacaoException(string message, Exception innerException) : base(string.Empty, innerException) { }

        public override string Message
        {
            get
            {
                return ServiceMessages.NotificationServiceUnavailable;
            }
        }

        /// <summary>
        /// Shortcut for the parameterless constructor, so call sites can write throw
        /// NotificacaoException.New().
        /// </summary>
        public static NotificacaoException New()
        {
            var inst = new NotificacaoException();
            return inst;
        }
    }
}
