/*
 * Registers SELLEZOLoggingMetroLog as the ISMCLogger implementation in the IoC container, using
 * the Transient lifestyle.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Model.Logging;

namespace SELLEZO.Framework.Mobile.MetroLog.IoC
{
    public class SELLEZOFrameworkMobileMetroLogModule : ISMCContainerModule
    {
        public void Configure(ISMCIocContainer container)
        {
            container.Register<ISMCLogger, SELLEZOLoggingMetroLog>(Lifestyle.Transient, false);
        }
    }
}
