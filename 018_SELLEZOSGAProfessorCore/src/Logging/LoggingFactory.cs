/*
 * Resolves an ISMCLogger from CommonModule.Container and optionally attaches appenders; Configure
 * must have run first.
 */
using SELLEZO.Framework.Mobile.Model.Logging;
using SELLEZO.SGAProfessor.Core.IoC;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Core.Logging
{
    public class LoggingFactory
    {
        public static ISMCLogger Create()
        {
            return CommonModule.Container.Resolve<ISMCLogger>();
        }

        public static ISMCLogger Create(ISMCAppender appender)
        {
            ISMCLogger logger = CommonModule.Container.Resolve<ISMCLogger>();
            // A null appender here, or a null or empty list below, returns the logger as resolved
            // without defining appenders.
            if (appender != null)
            {
                logger.DefineAppender(appender);
            }

            return logger;
        }

        public static ISMCLogger Create(IList<ISMCAppender> appenders)
        {
            ISMCLogger logger = CommonModule.Container.Resolve<ISMCLogger>();
            if (appenders != null && appenders.Count > 0)
            {
                logger.DefineAppenders(appenders);
            }

            return logger;
        }
    }
}
