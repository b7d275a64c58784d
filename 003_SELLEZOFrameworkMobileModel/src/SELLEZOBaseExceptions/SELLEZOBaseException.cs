/*
 * Base exception whose public constructors take nothing or a message; only subclasses can wrap an
 * inner exception.
 */
using System;

namespace SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions
{
    /// <summary>
    /// Shares only Exception with SELLEZOException, so neither one's catch handles the other.
    /// </summary>
    public class SELLEZOBaseException : Exception
    {
        public SELLEZOBaseException() { 
        }

        public SELLEZOBaseException(string message) : base(message) { 
        
        }

        protected SELLEZOBaseException(string message, Exception innerSELLEZOBaseException) : base(message, innerSELLEZOBaseException) { 
        }
    }
}
