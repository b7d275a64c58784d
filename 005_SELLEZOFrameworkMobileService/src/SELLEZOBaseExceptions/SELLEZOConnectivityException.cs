using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using SELLEZO.Framework.Mobile.Service.Resources;

namespace SELLEZO.Framework.Mobile.Service.SELLEZOBaseExceptions
{
    /// <summary>
    /// Exception happens when the Server has a Mobile Connectivity issue.
    /// </summary>
    public class SELLEZOConnectivityException : SELLEZOBaseException
    {
        /// <summary>
        /// Status Type enumerator
        /// </summary>
        public enum Status { Failure = 0, ConnectionTimeout }

        /// <summary>
        /// Exception Message
        /// </summary>
        public override string Message
        {
            get
            {
                // Resolved at each read, so it follows the resource culture current at that
                // moment.
                return GetMessage(_status);
            }
        }

        /// <summary>
        /// Exception Status
        /// </summary>
        private Status _status;

        /// <summary>
        /// Constructor of the Exception
        /// </summary>
        /// <param name="status"></param>
        public SELLEZOConnectivityException(Status status)
        {
            _status = status;
        }

        /// <summary>
        /// Gets the message based on the Status of the Exception.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public string GetMessage(Status status)
        {
            string response = string.Empty;
            switch (status)
            {
                case Status.Failure:
                    {
                        response = ExceptionResource.SELLEZOFailureSELLEZOBaseException;
                        break;
                    }
                case Status.ConnectionTimeout:
                    {
                        response = ExceptionResource.SELLEZOConnectionTimeoutSELLEZOBaseException;
                        break;
                    }
                // Any undefined Status value cast into the enum gives an empty message.
                default:
                    break;
            }
            return response;
        }
    }
}
