/*
 * RetryExecutionHelper throws this exception on HTTP 401, passing the reason phrase. Message is
 * overridden with fixed login-redirect text, so that phrase is never shown through Message.
 * MessageStringFiltered cuts the text at the first hyphen when the inner-exception marker appears.
 */
using System;

namespace SELLEZO.SGAProfessor.Services.Exceptions
{
    public class UserInvalidException : Exception
    {
        public UserInvalidException()
            : base()
        {
        }

        public UserInvalidException(string message)
            : base(message)
        {
        }

        public override string Message
        {
            get
            {
                return "Erro ao validar o seu usuário. Você será redirecionado para a tela de login";
            }
        }

        private string MessageStringFiltered(string message)
        {
            if (message.Contains("--Inner Exception--"))
            {
                return message.Split('-')[0];
            }

            return message;
        }
    }
}
