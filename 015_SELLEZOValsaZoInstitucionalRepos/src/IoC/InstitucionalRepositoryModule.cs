/*
 * Registers the repository as a singleton and keeps the given container in a static property,
 * which the database factory later reads to resolve the database context.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.ValsaZo.Institucional.Domain.Repositories;
using SELLEZO.ValsaZo.Institucional.Repository.Repositories;

namespace SELLEZO.ValsaZo.Institucional.Repository.IoC
{
    public class InstitucionalRepositoryModule : ISMCContainerModule
    {
        public static ISMCIocContainer Container { get; private set; }

        public void Configure(ISMCIocContainer container)
        {
            Container = container;
            container.Register<IInstitucionalRepository, InstitucionalRepository>(Lifestyle.Singleton);
        }
    }
}
