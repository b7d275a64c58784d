/*
 * Notification service error built on SELLEZOException. Message always returns the
 * NotificationServiceUnavailable resource text, whichever constructor was used. The string
 * constructors pass an empty message to the base, and the override ignores the base text anyway.
 * New() wraps the parameterless form.
 */
using SELLEZO.Framework.Mobile.Model.Exceptions.Base;
using SELLEZO.ValsaZo.Aluno.Services.Resources;
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.Exceptions
{
    public class NotificacaoException: SELLEZOException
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

        public static NotificacaoException New()
        {
            return new NotificacaoException();
        }

    }
}
