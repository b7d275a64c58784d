/*
 * Output target for log entries: each Save takes a message together with a SELLEZOBaseException,
 * format arguments, or both.
 */
using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;

namespace SELLEZO.Framework.Mobile.Model.Logging
{
    public interface ISMCAppender
    {
        void Save(string message, SELLEZOBaseException ex);
        void Save(string message, params object[] args);
        void Save(string message, SELLEZOBaseException ex, params object[] args);
    }
}
