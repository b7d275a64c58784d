using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Service.Interface;
using SELLEZO.Framework.Mobile.Service.SAS;

namespace SELLEZO.Framework.Mobile.Service.IoC.Module
{
    /// <summary>
    /// Inherits the Container Module to register all Type of Services
    /// </summary>
    public class SELLEZOFrameworkMobileServiceModule : ISMCContainerModule
    {
        public static ISMCIocContainer SELLEZOContainer { get; private set; }

        /// <summary>
        /// Register all available services in the IoC.
        /// </summary>
        /// <param name="container"></param>
        public void Configure(ISMCIocContainer container)
        {
            // Keeps the container statically so the factory lambda can resolve the logger later.
            SELLEZOContainer = container;
            // Registered as a singleton, with the logger resolved from the same container when the
            // service is first created.
            container.Register<ISMCAuthenticationServiceSAS>(() => new SELLEZOAuthenticationServiceSAS(SELLEZOContainer.Create<Model.Logging.ISMCLogger>()), Lifestyle.Singleton, false);
        }
    }
}
