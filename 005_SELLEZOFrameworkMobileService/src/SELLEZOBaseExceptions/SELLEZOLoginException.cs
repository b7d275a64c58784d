using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using SELLEZO.Framework.Mobile.Service.Resources;

namespace SELLEZO.Framework.Mobile.Service.SELLEZOBaseExceptions
{
    /// <summary>
    /// Exception happens when the Login is invalid
    /// </summary>
    public class SELLEZOLoginException : SELLEZOBaseException
    {
        /// <summary>
        /// Exception Message
        /// </summary>
        public override string Message { get; } = ExceptionResource.SELLEZOLoginSELLEZOBaseException;

        public SELLEZOLoginException() { }
    }
}
