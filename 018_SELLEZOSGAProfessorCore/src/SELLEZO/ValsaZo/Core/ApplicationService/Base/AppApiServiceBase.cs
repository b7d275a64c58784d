/*
 * Abstract base storing the constructor's ISMCServiceBase in ApiService; its private setter lets
 * only this constructor assign it, so subclasses read but never replace it.
 */
using SELLEZO.Framework.Mobile.Service.Services.Base.Interface;
using SELLEZO.ValsaZo.Core.ApplicationService.Base.Interfaces;

namespace SELLEZO.ValsaZo.Core.ApplicationService.Base
{
    public abstract class AppApiServiceBase<TViewModel, TServiceModel> : IAppServiceBase<TServiceModel>
        where TServiceModel : class
    {
        public ISMCServiceBase<TServiceModel> ApiService { get; private set; }

        public AppApiServiceBase(ISMCServiceBase<TServiceModel> apiService)
        {
            ApiService = apiService;
        }

    }
}
