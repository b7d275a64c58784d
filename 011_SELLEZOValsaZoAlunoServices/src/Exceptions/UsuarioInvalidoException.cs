/*
 * Signals that the user was rejected. ExceptionHelper creates it for invalid-authentication texts,
 * and RetryExecutionHelper creates it after a 401 response. Message is a fixed text telling the
 * user they will be sent back to login, regardless of the argument.
 */
using SELLEZO.Framework.Mobile.Model.Exceptions.Base;
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.Exceptions
{
    public class UsuarioInvalidoException : Exception
    {
        public UsuarioInvalidoException(string errorCauseMessage) : base(errorCauseMessage) { }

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
