/*
 * Logger contract with three levels, Information, Warning and Error. Each level accepts a plain
 * message, a format string with arguments, or a message with a SELLEZOBaseException. Appenders are
 * set through the Appenders property or through the DefineAppender and DefineAppenders methods.
 */
using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using System.Collections.Generic;

namespace SELLEZO.Framework.Mobile.Model.Logging
{
    public interface ISMCLogger
    {
        IList<ISMCAppender> Appenders { get; set; }
        void DefineAppender(ISMCAppender appender);
        void DefineAppenders(IList<ISMCAppender> appenders);
        void Information(string message);
        void Information(string format, params object[] args);
        void Information(string message, SELLEZOBaseException ex);
        void Warning(string message);
        void Warning(string format, params object[] args);
        void Warning(string message, SELLEZOBaseException ex);
        void Error(string message);
        void Error(string format, params object[] args);
        void Error(string message, SELLEZOBaseException ex);
    }
}
