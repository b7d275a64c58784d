/*
 * News list page with two secondary toolbar items, one for notifications and one institutional,
 * whose commands bind by name to NotificacaoCommand and InstitucionalCommand on the page's binding
 * context. The notification icon follows CommonProperties.HasNewNotifications when the toolbar is
 * built, and it is refreshed whenever the "AtualizarStatusNotificacaoProfessor" message arrives.
 * Both the hardware back button and NavigateBackButton_Clicked send "SetInstitucionalAplicacao"
 * instead of popping the page, leaving the navigation to whoever subscribes to that message.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.ViewModel.Noticias;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class NoticiaListPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, INoticiaListPage
    {
        #region [ Toolbaritem ]

        public ToolbarItem BackButtonItem { get; set; }
        /// <summary>
        /// Static, so it holds the item created by the most recently constructed instance, and that
        /// is the item UpdateNotificationIcon changes.
        /// </summary>
        private static ToolbarItem _notificacaoToolbarItem { get; set; }
        private ToolbarItem _institucionalToolbarItem { get; set; }

        #endregion [ Toolbaritem ]

        public NoticiaListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();

            BackButtonItem = new ToolbarItem();

            NavigationPage.SetHasNavigationBar(this, true);
            NavigationPage.SetBackButtonTitle(this, "Voltar");
            NavigationPage.SetHasBackButton(this, true);

            this.SubscribeEventTo<NoticiaViewModel>(ListClass);
            InitializeToolbar();

            SubscribeMessageCenter();
        }

        #region [ Toolbar para a página ]

        private void InitializeToolbar()
        {
            // Active icon when new notifications are flagged, plain icon otherwise;
            // UpdateNotificationIcon repeats the same choice.
            var notificationIcon = CommonProperties.HasNewNotifications ? "IcoNotificacoesActive.png" : "IcoNotificacoes.png";

            _notificacaoToolbarItem = new ToolbarItem
            {
                Icon = notificationIcon,
                Order = ToolbarItemOrder.Secondary,
                Text = "Notificacões",
                Priority = 0,
            };

            _notificacaoToolbarItem.SetBinding(MenuItem.CommandProperty, new Binding("NotificacaoCommand"));
            this.ToolbarItems.Add(_notificacaoToolbarItem);

            var img = "IconInsti";

            _institucionalToolbarItem = new ToolbarItem
            {
                IconImageSource = img,
                Order = ToolbarItemOrder.Secondary,
                Priority = 1,
            };

            _institucionalToolbarItem.SetBinding(MenuItem.CommandProperty, new Binding("InstitucionalCommand"));
            this.ToolbarItems.Add(_institucionalToolbarItem);
        }

        #endregion [ Toolbar para a página ]

        #region [ Verifica se possui novas notificações ]

        private void SubscribeMessageCenter()
        {
            // Removing any earlier subscription of this instance first keeps the callback
            // registered at most once.
            MessagingCenter.Unsubscribe<string>(this, "AtualizarStatusNotificacaoProfessor");
            MessagingCenter.Subscribe<string>(this, "AtualizarStatusNotificacaoProfessor", (sender) =>
            {
                UpdateNotificationIcon();
            });
        }

        /// <summary>
        /// Static so it can be called without a page reference; it requires InitializeToolbar to
        /// have run at least once, otherwise the field is null and the assignment throws.
        /// </summary>
        public static void UpdateNotificationIcon()
        {
            _notificacaoToolbarItem.Icon = CommonProperties.HasNewNotifications ? "IcoNotificacoesActive.png" : "IcoNotificacoes.png";
        }

        #endregion [ Verifica se possui novas notificações ]

        #region [ Métodos para controle da tela ]

        public void ShowPage()
        {
        }

        protected override void OnAppearing()
        {
            // For a title "X" the name sent is "X-- SGA Professor".
            EnableAnalyticsTrackingCurrentPage(this.Title + "-" + "- SGA Professor");
            base.OnAppearing();
            GC.Collect();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page is not popped.
            MessagingCenter.Send<object>(this, "SetInstitucionalAplicacao");
            return true;
        }

        public void NavigateBackButton_Clicked()
        {
            MessagingCenter.Send<object>(this, "SetInstitucionalAplicacao");
        }

        #endregion [ Métodos para controle da tela ]
    }
}
