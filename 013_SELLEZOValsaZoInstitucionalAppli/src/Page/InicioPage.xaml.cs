/*
 * Code-behind for the start page. The constructor turns on the iOS safe area and always-large
 * titles, and adds a refresh toolbar button bound to the view model's AtualizarNoticiasCommand. It
 * also sends two MessagingCenter messages and links the parallax header. On the first appearance
 * only, it starts analytics tracking when online. It also gives the view model a callback,
 * AjustaLayoutListView, that sizes the news containers to match the number of items in
 * FeedNoticias.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.ValsaZo.Institucional.Application.Helper;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Control;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Institucional.Services;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using iOSPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace SELLEZO.ValsaZo.Institucional.Application.Page
{
    public partial class InicioPage : SELLEZOBaseContentPage, ISMCPage, IInicioPage
    {

        #region [ Campos ]

        private ISMCConnectivity _connectivity;
        /// <summary>
        /// Starts false and is set to true at the end of the first OnAppearing. This makes the
        /// tracking and callback setup run once per page instance.
        /// </summary>
        private bool _isFirstLoad;

        #endregion

        #region [ Construtor]

        public InicioPage(ISMCGoogleAnalytics analytics, ISMCConnectivity connectivity)
            : base(analytics)
        {
            InitializeComponent();

            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            iOSPage.SetLargeTitleDisplay(this.On<Xamarin.Forms.PlatformConfiguration.iOS>(), LargeTitleDisplayMode.Always);
            this.Title = "Universidade Exemplo";

            var toolbarItemRefresh = new ToolbarItem()
            {
                IconImageSource = ImageSource.FromFile("IconRefresh.png")
            };

            // The binding is by property name, so the command comes from whatever BindingContext
            // the page is given.
            toolbarItemRefresh.SetBinding(MenuItem.CommandProperty, nameof(IInicioViewModel.AtualizarNoticiasCommand));
            this.ToolbarItems.Add(toolbarItemRefresh);

            ValidateNavigationPushStack();
            _connectivity = connectivity;
            RegisterEvents();
        }
        #endregion

        #region [ Métodos Privados ]

        private void ValidateNavigationPushStack()
        {
            // The two messages go out back to back with the same sender, initialize before
            // finalize.
            MessagingCenter.Send("ValsaZo", "InitializePushStackManager");
            MessagingCenter.Send("ValsaZo", "FinalizePushStackManager");
        }

        private void RegisterEvents()
        {

            // Ajustando Parallax
            this.MainScroll.ParallaxView = this.HeaderView;
        }

        #endregion

        #region [ Sobreescritas ]

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (!_isFirstLoad)
            {
                if (_connectivity.IsConnected)
                {
                    this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
                }

                (this.BindingContext as IInicioViewModel).AjustaLayoutListView = () =>
                {
                    if ((this.BindingContext as IInicioViewModel).FeedNoticias != null)
                    {
                        // Each news item gets 125 units of height, and both stacks get the same
                        // value. For example, 8 items give 8 * 125 = 1000, and an empty feed gives
                        // 0.
                        this.stackPage.HeightRequest = (double)((this.BindingContext as IInicioViewModel).FeedNoticias.Count * 125);
                        this.stackPageList.HeightRequest = (double)((this.BindingContext as IInicioViewModel).FeedNoticias.Count * 125);
                    }
                };

                _isFirstLoad = true;
            };

        }
        #endregion
    }
}
