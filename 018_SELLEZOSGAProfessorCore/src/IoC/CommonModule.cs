/*
 * Registers this core's services in the shared container and keeps that container in a static
 * property used by CommonProperties, TokenHelper and LoggingFactory, which fail until Configure
 * runs.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;

namespace SELLEZO.SGAProfessor.Core.IoC
{
    public class CommonModule : ISMCContainerModule
    {
        public static ISMCIocContainer Container { get; private set; }

        public void Configure(ISMCIocContainer container)
        {
            Container = container;

            // Transient factory: each resolve reads TokenManagerHelper.Instance afresh.
            container.Register<IValidarToken>(() => TokenManagerHelper.Instance, Lifestyle.Transient, false);
        }
    }
}
