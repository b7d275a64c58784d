/*
 * Code-behind for the institutional options page. The constructor loads the XAML and subscribes
 * the ListClass control to OpcoesInputViewModel events. Each appearance starts analytics tracking
 * under the page title.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Page
{
    public partial class OpcoesInstitucionalPage : SELLEZOBaseContentPage, ISMCPage, IOpcoesInstitucionalPage
    {
        public OpcoesInstitucionalPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();

            // Registra o ViewModel
            this.SubscribeEventTo<OpcoesInputViewModel>(this.ListClass);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, with no connectivity check.
            this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
        }
    }
}
