/*
 * Signals that connectivity is unavailable. Message is always the ErrorConectivityUnavailable
 * resource text. The constructor is private, so New() is the only way to create one. The base
 * Exception message is never set.
 */
using SELLEZO.ValsaZo.Aluno.Services.Resources;
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.Exceptions
{
    public class ConnectivityException : Exception
    {
        #region [ Atributos de resposta da Exception ]
        private string _errorMessage;
        public override string Message { get { return _errorMessage; } }
        #endregion

        private ConnectivityException()
        {
            GenerateErrorMessage();
        }

        private void GenerateErrorMessage()
        {
            _errorMessage = ServiceMessages.ErrorConectivityUnavailable;
        }

        public static ConnectivityException New()
        {
            return new ConnectivityException();
        }
    }
}
