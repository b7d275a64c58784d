using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using SELLEZO.Framework.Mobile.Service.Resources;
using System;

namespace SELLEZO.Framework.Mobile.Service.Exceptions
{
    /// <summary>
    /// Exception that is thrown when the request takes too much time.
    /// </summary>
    public class SELLEZOCancellationTokenException : SELLEZOBaseException
    {
        /// <summary>
        /// Exception Message
        /// </summary>
        public override string Message
        {
            // The empty message given to the base constructor is hidden by this override.
            get { return ExceptionResource.SELLEZOCancellationToken; }
        }

        public SELLEZOCancellationTokenException() { }

        /// <summary>
        /// Keeps the cancellation as the inner exception for diagnostics.
        /// </summary>
        public SELLEZOCancellationTokenException(Exception innerException) : base(string.Empty, innerException) { }
    }
}
