using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using System;

namespace SELLEZO.Framework.Mobile.Service.Exceptions
{
    /// <summary>
    /// Deriving from SELLEZOBaseException lets handlers that catch the base type also catch REST
    /// failures.
    /// </summary>
    public class SELLEZORestException : SELLEZOBaseException
    {
        public SELLEZORestException()
        {

        }

        public SELLEZORestException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Keeps the original failure reachable through InnerException.
        /// </summary>
        public SELLEZORestException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
