/*
 * Connection failure whose Message is always the ErrorConnectionFail resource text. The
 * constructor is private, so instances come only from New(), which sets the text at construction.
 * RetryExecutionHelper counts this exception as a failed attempt and retries.
 */
using SELLEZO.ValsaZo.Aluno.Services.Resources;
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.Exceptions
{
    public class ConnectionFailException : Exception
    {
        #region [ Atributos de resposta da Exception ]
        private string _errorMessage;
        public override string Message { get { return _errorMessage; } }
        #endregion

        private ConnectionFailException()
        {
            GenerateErrorMessage();
        }

        private void GenerateErrorMessage()
        {
            _errorMessage = ServiceMessages.ErrorConnectionFail;
        }

        public static ConnectionFailException New()
        {
            return new ConnectionFailException();
        }
    }
}
