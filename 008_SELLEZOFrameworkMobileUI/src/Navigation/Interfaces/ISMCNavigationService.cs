/*
 * Declares navigation in which the caller names a page type and a view model type, each bound to
 * the framework's page and view model interfaces, and may pass an initializer that receives the
 * view model. Push variants cover the normal stack, the modal stack, a deferred push and pushes
 * from an external context. The two Pop methods remove the top normal or modal page.
 */
using System;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.Framework.Mobile.UI.Navigation.Interfaces
{
    /// <summary>
    /// Navegação entre páginas: a página e a view model são resolvidas do container e ligadas.
    /// </summary>
    public interface ISMCNavigationService
    {
        /// <summary>
        /// The initializer defaults to null here and in PushModalAsync, but the deferred and
        /// external-context variants require one.
        /// </summary>
        Task PushAsync<TPage, TViewModel>(Action<TViewModel> initializer = null)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel;

        Task PushModalAsync<TPage, TViewModel>(Action<TViewModel> initializer = null)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel;

        Task PushAsyncDeferred<TPage, TViewModel>(Action<TViewModel> initializer)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel;

        Task PushAsyncFromExternalContext<TPage, TViewModel>(Action<TViewModel> initializer)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel;

        Task PushAsyncFromExternalContext<TPage, TViewModel>(object context, Action<TViewModel> initializer)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel;

        Task PopAsync(bool animated = true);

        Task PopModalAsync(bool animated = true);
    }
}
