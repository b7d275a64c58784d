/*
 * Shows the "Mais" list of extra options, with list events hooked through the base
 * SubscribeEventTo. It adds one institutional toolbar item bound to the view model's
 * InstitucionalCommand. Back presses send "carregarTelaInicioAluno" and leave the page in place,
 * and each appearance records an analytics page view.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class MaisOpcoesPage : SELLEZOBaseContentPage, IMaisOpcoesPage
    {
        public MaisOpcoesPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            SubscribeEventTo<OpcaoViewModel>(opcoesLista);
            Title = "Mais";
            InitializeToolBar();
        }

        protected override void OnAppearing()
        {
            this.EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
            base.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send("carregarTelaInicioAluno", "carregarTelaInicioAluno");
            // Returning true stops the default pop; the message's subscriber performs the
            // navigation.
            return true;
        }

        private void InitializeToolBar()
        {
          
                string image = "IconInsti";
                var GpsItem = new ToolbarItem
                {
                    IconImageSource = image,
                    Order = ToolbarItemOrder.Primary,
                    Priority = 1
                };
                // The command binds by name to InstitucionalCommand on whatever BindingContext is
                // set, and stays null until that view model is present.
                GpsItem.SetBinding(ToolbarItem.CommandProperty, new Binding("InstitucionalCommand"));
                ToolbarItems.Add(GpsItem);
        }
    }
}
