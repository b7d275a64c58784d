/*
 * Options page that, each time it appears, reports itself to analytics, calls the bound view
 * model's OnAppearing and starts listening for sync progress messages that drive the loading
 * overlay. That listener is removed when the page disappears. The hardware back button sends
 * "carregarTelaInicioProfessor" instead of popping the page, and an institutional toolbar item
 * binds to InstitucionalCommand.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Core.Interfaces;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class OpcoesPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, IOpcoesPage
    {
        public OpcoesPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();
            InitializeToolbar();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            EnableAnalyticsTrackingCurrentPage(this.Title + "- SGA Professor");

            (BindingContext as IOpcoesViewModel).OnAppearing();
            StatusSincronismo();
        }

        /// <summary>
        /// Subscribes with the string "notificacaosincronismo" as subscriber rather than the page,
        /// which is the same key OnDisappearing uses to unsubscribe.
        /// </summary>
        static void StatusSincronismo()
        {
            var loadinMessage = DependencyService.Get<ILoadingMessage>();
            MessagingCenter.Subscribe<string>("notificacaosincronismo", "notificacaosincronismo",  (sender) =>
            {
                // Overlay updates run on the main thread, whatever thread sends the message.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The payload "End" hides the overlay; any other text becomes its current
                    // message.
                    if (sender == "End")
                        loadinMessage.Hide();
                    else
                        loadinMessage.AtualizarMensagem(sender);
                });                
            });
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the page stays and the subscriber of
            // that message decides what to show.
            MessagingCenter.Send<string>("carregarTelaInicioProfessor", "carregarTelaInicioProfessor");
            return true;
        }

        protected override void OnDisappearing()
        {
            // Matches the subscriber key and message name used in StatusSincronismo, so the
            // overlay callback stops once the page is left.
            MessagingCenter.Unsubscribe<string>("notificacaosincronismo", "notificacaosincronismo");
            base.OnDisappearing();
        }
       

        //// Toolbar
        void InitializeToolbar()
        {
            var img = "IconInsti";

            var institucionalToolbarItem = new ToolbarItem
            {
                IconImageSource = img,
                Order = ToolbarItemOrder.Secondary,
                Priority = 1,
            };

            institucionalToolbarItem.SetBinding(MenuItem.CommandProperty, new Binding("InstitucionalCommand"));
            this.ToolbarItems.Add(institucionalToolbarItem);
        }
    }
}
