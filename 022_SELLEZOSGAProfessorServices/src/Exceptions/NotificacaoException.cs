/*
 * Message is overridden to return the ServiceMessages notification text, so every instance reports
 * that text whatever the constructors received. The base class is always given an empty string,
 * with the inner exception when one is passed. New() builds an instance with no arguments.
 */
using SELLEZO.Framework.Mobile.Model.Exceptions.Base;
using SELLEZO.SGAProfessor.Services.Resources;
using System;

namespace SELLEZO.SGAProfessor.Services.Exceptions
{
    /// <summary>
    /// Representa uma exceção de validação
    /// No Mobile, utilizar com interceptação com Dialog em tela
    /// </summary>
    public class NotificacaoException : SELLEZOException
    {
        public NotificacaoException()
            : base()
        {
        }

        public NotificacaoException(string message)
            : base(string.Empty)
        {
        }

        public NotificacaoException(string message, Exception innerException)
            : base(string.Empty, innerException)
        {
        }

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
