using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using SELLEZO.Framework.Mobile.Service.Resources;

namespace SELLEZO.Framework.Mobile.Service.SELLEZOBaseExceptions
{
    /// <summary>
    /// Exception happens when the SAS Service is Unavailable.
    /// </summary>
    public class SELLEZOServiceException : SELLEZOBaseException
    {
        /// <summary>
        /// Exception Message
        /// </summary>
        public override string Message { get; } = ExceptionResource.SMCSASSMCBaseException;

        public SELLEZOServiceException() { }

        public SELLEZOServiceException(string message) : base(message) { }

        /// <summary>
        /// The inner exception must be a SELLEZOBaseException.
        /// </summary>
        public SELLEZOServiceException(string message, SELLEZOBaseException innerSELLEZOBaseException)
            : base(message, innerSELLEZOBaseException) { }
    }
}
