/*
 * Singleton manager, created together with the shared container, that drives module registration.
 * It adds the base modules, instantiates each recorded module type and lets it configure the
 * container, then forwards Configure to the container.
 */
using System.Collections.Generic;
using SELLEZO.Framework.Mobile.Model.Interface;

namespace SELLEZO.Framework.Mobile.IoC
{
    public class SELLEZOIocContainerManager : ISMCIocContainerManager
    {
        private static ISMCIocContainerManager _manager;

        public static ISMCIocContainerManager Current => _manager;

        private static ISMCIocContainer Container
        {
            get { return SELLEZOIocContainer.Current; }
            set { SELLEZOIocContainer.Current = value; }
        }

        private SELLEZOIocContainerManager()
        {
        }

        public static void SetDependencyResolver(ISMCIocContainer container)
        {
            // Only the first call has any effect; after that, both the container and Current stay
            // as they were and the argument is dropped.
            if (Container == null)
            {
                Container = container;
                _manager = new SELLEZOIocContainerManager();
            }
        }

        public ISMCIocContainerManager RegisterModules(params ISMCContainerModule[] modules)
        {
            Container.RegisterBaseModules();
            foreach (var type in Container.Modules)
            {
                // Needs a public parameterless constructor. Types not implementing
                // ISMCContainerModule give null and are skipped. Types recorded by earlier calls
                // are configured again on each call.
                var module = System.Activator.CreateInstance(type) as ISMCContainerModule;
                if (module != null)
                {
                    module.Configure(Container);
                }
            }
            // Passed modules are configured directly and never added to Modules, so on a first
            // call with two passed modules, the five base modules plus those two make seven
            // configured.
            foreach (var module in modules)
            {
                module.Configure(Container);
            }
            return _manager;
        }

        public ISMCIocContainerManager RegisterModules(IEnumerable<ISMCContainerModule> platformModuleList = null)
        {
            Container.RegisterBaseModules();
            // A null list is treated as an empty list.
            Container.RegisterModules(platformModuleList ?? new List<ISMCContainerModule>());
            foreach (var type in Container.Modules)
            {
                // Here the passed modules were recorded as types, so fresh instances are created
                // and configured instead of the ones passed in.
                var module = System.Activator.CreateInstance(type) as ISMCContainerModule;
                if (module != null)
                {
                    module.Configure(Container);
                }
            }
            return _manager;
        }

        public void Configure()
        {
            Container.Configure();
        }
    }
}
