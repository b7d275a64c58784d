/*
 * Abstract base holding a repository provider and a domain service for TDomain, both set once by
 * the constructor through private setters, so subclasses share these instances without replacing
 * them; no null check is made, so a null argument stays null.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.DomainServices.Interfaces;

using SELLEZO.ValsaZo.Core.ApplicationService.Base.Interfaces;

namespace SELLEZO.ValsaZo.Core.ApplicationService.Base
{
    public abstract class AppServiceBase<TViewModel, TDomain> : IAppServiceBase<TViewModel, TDomain>
        where TViewModel : class
        where TDomain : class
    {
        public ISMCRepositoryProvider<TDomain> Repository { get; private set; }

        public IDomainService<TDomain> DomainService { get; private set; }


        public AppServiceBase(ISMCRepositoryProvider<TDomain> repository, IDomainService<TDomain> domainService)
        {
            Repository = repository;
            DomainService = domainService;
        }
    }
}
