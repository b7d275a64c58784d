using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using System;

namespace SELLEZO.Framework.Mobile.Model.Exceptions.Base
{
    /// <summary>
    /// Derives from Exception, not SELLEZOBaseException, so catch blocks for SELLEZOBaseException
    /// never catch this type.
    /// </summary>
    public class SELLEZOException : Exception
    {
        public SELLEZOException() : base() {
        }

        public SELLEZOException(string message) : base(message) { 
        }

        public SELLEZOException(string message, Exception innerException) : base(message, innerException){  
        }
    }
}
