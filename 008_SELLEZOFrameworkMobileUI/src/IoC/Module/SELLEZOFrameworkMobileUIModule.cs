/*
 * A container module that stores the container in a static property and registers the navigation
 * service, background worker and platform implementations with a per-scope lifestyle.
 */
using SELLEZO.Framework.Mobile.Core.BackgroundWorker;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.UI.BackgroundWorker;
using SELLEZO.Framework.Mobile.UI.Navigation;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.Platform;

namespace SELLEZO.Framework.Mobile.UI.IoC.Module
{
    public class SELLEZOFrameworkMobileUIModule : ISMCContainerModule
    {
        public static ISMCIocContainer Container { get; set; }

        public void Configure(ISMCIocContainer container)
        {
            // Stored before the registrations; each call to Configure overwrites it with the
            // latest container.
            Container = container;
            container.Register<ISMCNavigationService, SELLEZONavigationService>(Lifestyle.PerScope, false);
            container.Register<ISMCBackgroundWorker, SELLEZOBackgroundWorker>(Lifestyle.PerScope, false);
            container.Register<ISMCPlatform, SELLEZOPlatform>(Lifestyle.PerScope, false);
            
        }

    }
}
