/*
 * Installs the given container as the shared one unless a container is already set, then registers
 * the base and given modules and configures the container.
 */
using SELLEZO.Framework.Mobile.Model.Interface;

namespace SELLEZO.Framework.Mobile.IoC.Configuration
{
    public class SELLEZOIoCConfiguration
    {
        public static void Configure(ISMCIocContainer container, params ISMCContainerModule[] modules)
        {
            SELLEZOIocContainerManager.SetDependencyResolver(container);
            SELLEZOIocContainerManager.Current.RegisterModules(modules).Configure();
        }
    }
}
