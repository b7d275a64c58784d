/*
 * Exception whose Message always comes from the ServiceMessages resource. The private constructor
 * forces creation through New(). BaseServices throws it when Connectivity reports no connection,
 * and RetryExecutionHelper counts it as a failed attempt.
 */
using SELLEZO.SGAProfessor.Services.Resources;
using System;

namespace SELLEZO.SGAProfessor.Services.Exceptions
{
    public class ConnectivityException : Exception
    {
        private string _errorMessage;

        public override string Message
        {
            get
            {
                return _errorMessage;
            }
        }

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
