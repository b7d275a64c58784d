using System;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Navigation
{
    /// <summary>
    /// Serviço de navegação: resolve a página e a view model do container, liga as duas (também o
    /// aparecer e o sumir da página), entrega à view model o serviço de mensagens da página, executa
    /// o inicializador e empilha a página na navegação corrente.
    /// </summary>
    public class SELLEZONavigationService : ISMCNavigationService
    {
        #region Container

        private static ISMCIocContainer _container;

        private static ISMCIocContainer Container => _container ?? SELLEZOIocContainer.Current;

        /// <summary>
        /// Guarda o container de onde as páginas e view models são resolvidas.
        /// </summary>
        public static void RegisterViewModels(ISMCIocContainer container)
        {
            _container = container;
        }

        #endregion

        #region Criação de páginas

        /// <summary>
        /// Cria a página ligada à sua view model.
        /// </summary>
        public static SELLEZOBaseContentPage CreateContentPage<TPage, TViewModel>()
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            return CreatePage<TPage, TViewModel>(null) as SELLEZOBaseContentPage;
        }

        /// <summary>
        /// Troca a página raiz do aplicativo.
        /// </summary>
        public static void SetRootPage<TPage, TViewModel>(bool navigationPage)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            var page = CreatePage<TPage, TViewModel>(null) as Page;
            Application.Current.MainPage = navigationPage ? new SELLEZONavigationPage(page) : page;
        }

        private static TPage CreatePage<TPage, TViewModel>(Action<TViewModel> initializer)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            var page = Container.Resolve<TPage>();
            var viewModel = Container.Resolve<TViewModel>();

            viewModel.BeforeBinding();
            page.BindingContext = viewModel;
            // Uma página registrada como singleton volta a passar por aqui: o mesmo manipulador é
            // retirado antes de ser ligado, para a view model ser avisada uma vez só.
            page.Appearing -= PaginaAparecendo;
            page.Appearing += PaginaAparecendo;
            page.Disappearing -= PaginaDesaparecendo;
            page.Disappearing += PaginaDesaparecendo;

            var serviceViewModel = viewModel as ISMCBaseServiceViewModel;
            if (serviceViewModel != null && page is ISMCDialogService)
                serviceViewModel.Message = page as ISMCDialogService;

            initializer?.Invoke(viewModel);

            return page;
        }

        private static void PaginaAparecendo(object sender, EventArgs e)
        {
            ((sender as BindableObject)?.BindingContext as ISMCViewModel)?.OnAppearing();
        }

        private static void PaginaDesaparecendo(object sender, EventArgs e)
        {
            ((sender as BindableObject)?.BindingContext as ISMCViewModel)?.OnDisappearing();
        }

        #endregion

        #region Navegação corrente

        /// <summary>
        /// A navegação da página visível: o topo da pilha modal, ou a página raiz, descendo pela aba
        /// selecionada.
        /// </summary>
        private static INavigation CurrentNavigation(Page root)
        {
            var page = root.Navigation.ModalStack.LastOrDefault() ?? root;
            while (page is MultiPage<Page> && (page as MultiPage<Page>).CurrentPage != null)
                page = (page as MultiPage<Page>).CurrentPage;
            return page.Navigation;
        }

        private static INavigation CurrentNavigation()
        {
            return CurrentNavigation(Application.Current.MainPage);
        }

        #endregion

        #region ISMCNavigationService

        public async Task PushAsync<TPage, TViewModel>(Action<TViewModel> initializer = null)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            var page = CreatePage<TPage, TViewModel>(initializer) as Page;
            await CurrentNavigation().PushAsync(page);
        }

        public async Task PushModalAsync<TPage, TViewModel>(Action<TViewModel> initializer = null)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            var page = CreatePage<TPage, TViewModel>(initializer) as Page;
            await CurrentNavigation().PushModalAsync(page);
        }

        /// <summary>
        /// Empilha a página e executa o inicializador quando ela aparece.
        /// </summary>
        public async Task PushAsyncDeferred<TPage, TViewModel>(Action<TViewModel> initializer)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            var page = CreatePage<TPage, TViewModel>(null);
            EventHandler appearing = null;
            appearing = (s, e) =>
            {
                page.Appearing -= appearing;
                initializer?.Invoke(page.BindingContext as TViewModel);
            };
            page.Appearing += appearing;
            await CurrentNavigation().PushAsync(page as Page);
        }

        public async Task PushAsyncFromExternalContext<TPage, TViewModel>(Action<TViewModel> initializer)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            await PushAsyncFromExternalContext<TPage, TViewModel>(Application.Current, initializer);
        }

        /// <summary>
        /// Empilha a página a partir de um contexto externo às páginas (a aplicação ou uma página),
        /// como a abertura por notificação.
        /// </summary>
        public async Task PushAsyncFromExternalContext<TPage, TViewModel>(object context, Action<TViewModel> initializer)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            var root = (context as Application)?.MainPage ?? context as Page ?? Application.Current.MainPage;
            var page = CreatePage<TPage, TViewModel>(initializer) as Page;
            await CurrentNavigation(root).PushAsync(page);
        }

        public async Task PopAsync(bool animated = true)
        {
            await CurrentNavigation().PopAsync(animated);
        }

        public async Task PopModalAsync(bool animated = true)
        {
            await Application.Current.MainPage.Navigation.PopModalAsync(animated);
        }

        #endregion
    }
}
