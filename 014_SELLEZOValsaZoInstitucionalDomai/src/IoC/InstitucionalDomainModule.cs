/*
 * Container module that maps IInstitucionalDomainService to InstitucionalDomainService and keeps
 * the container it is given in a static property.
 */
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.ValsaZo.Institucional.Domain.DomainServices;
using SELLEZO.ValsaZo.Institucional.Domain.DomainServices.Interfaces;
using SELLEZO.ValsaZo.Institucional.Domain.Repositories;

namespace SELLEZO.ValsaZo.Institucional.Domain.IoC
{
    public class InstitucionalDomainModule : ISMCContainerModule
    {
        public static ISMCIocContainer Container { get; private set; }
        public void Configure(ISMCIocContainer container)
        {
            // Container stays null until Configure runs, and each later call overwrites it with
            // the newest container.
            Container = container;            
            container.Register<IInstitucionalDomainService, InstitucionalDomainService>();
        }
         
    }
}
