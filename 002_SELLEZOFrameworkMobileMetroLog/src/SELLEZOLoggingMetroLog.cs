/*
 * Provides a logger that holds a list of ISMCAppender objects and offers Error, Information and
 * Warning overloads as virtual methods with empty bodies. A static factory also builds the logger
 * outside the container. The appender list starts empty and can be added to one at a time or
 * replaced as a whole.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Logging;
using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using System.Collections.Generic;

namespace SELLEZO.Framework.Mobile.MetroLog
{
    public class SELLEZOLoggingMetroLog : ISMCLogger
    {
        public IList<ISMCAppender> Appenders { get; set; }

        public SELLEZOLoggingMetroLog()
        {
            Appenders = new List<ISMCAppender>();
        }

        /// <summary>
        /// Adds to whatever list object is current, so after DefineAppenders the caller's own list
        /// grows too.
        /// </summary>
        public void DefineAppender(ISMCAppender appender)
        {
            Appenders.Add(appender);
        }

        /// <summary>
        /// Keeps the caller's list by reference without copying it, so earlier appenders are
        /// dropped.
        /// </summary>
        public void DefineAppenders(IList<ISMCAppender> appenders)
        {
            Appenders = appenders;
        }

        public virtual void Error(string message) { }
        public virtual void Error(string message, SELLEZOBaseException ex) { }
        public virtual void Error(string format, params object[] args) { }

        public virtual void Information(string message) { }
        public virtual void Information(string message, SELLEZOBaseException ex) { }
        public virtual void Information(string format, params object[] args) { }

        public virtual void Warning(string message) { }
        public virtual void Warning(string message, SELLEZOBaseException ex) { }
        public virtual void Warning(string format, params object[] args) { }
    }

    public class SELLEZOLoggingMetroLogFactory
    {
        /// <summary>
        /// Each call returns a new logger with an empty appender list.
        /// </summary>
        public static ISMCLogger Create()
        {
            return new SELLEZOLoggingMetroLog();
        }
    }
}
