/*
 * Adds the institutional domain, service, repository and application IoC modules to a module
 * collection supplied by the caller. The constructor is private, so callers must go through the
 * static RegisterModules method. Building the object does the registration as a side effect, and
 * the returned instance keeps no state of its own.
 */
namespace SELLEZO.ValsaZo.Institucional.Application
{
    using ValsaZo.Institucional.Repository.IoC;
    using ValsaZo.Institucional.Services.IoC;
    using SELLEZO.Framework.Mobile.Model.IoC;
    using SELLEZO.Framework.Mobile.Model.Interface;
    using SELLEZO.ValsaZo.Institucional.Application.IoC;
    using SELLEZO.ValsaZo.Institucional.Domain.IoC;

    public class AppInstitucional
    {
        /// <summary>
        /// Construtor que registra as IoC's
        /// </summary>
        private AppInstitucional(SELLEZOContainerModuleCollection containerCollection)
        {
            this.InternalRegisterModules(containerCollection);
        }

        private void InternalRegisterModules(SELLEZOContainerModuleCollection containerCollection)
        {
            //Registro das IoC
            containerCollection.Add(new InstitucionalDomainModule());
            // Modules are added in a fixed order: domain, services, repository, then application.
            containerCollection.Add(new InstitucionalServiceModel());
            containerCollection.Add(new InstitucionalRepositoryModule());
            containerCollection.Add(new InstitucionalApplicationModule());
        }

        /// <summary>
        /// Each call adds the four modules again; the shown code does not check for earlier
        /// registration on the same collection.
        /// </summary>
        public static AppInstitucional RegisterModules(SELLEZOContainerModuleCollection containerCollection)
        {
            return new AppInstitucional(containerCollection);
        }
    }
}
