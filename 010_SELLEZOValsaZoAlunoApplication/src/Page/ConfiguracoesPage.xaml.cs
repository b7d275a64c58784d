/*
 * Code-behind for the settings page, which records an analytics page view and writes a version
 * label each time the page appears.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class ConfiguracoesPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, Interface.Page.IConfiguracoesPage
    {
        public ConfiguracoesPage(Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The tracked name joins the page Title and the application log constant with a
            // hyphen.
            EnableAnalyticsTrackingCurrentPage(Title + "-" + Constants.Settings.ApplicationLog);
            base.OnAppearing();
            // The label gets a fixed literal, rewritten on every appearance rather than read from
            // the app package.
            lblVersion.Text = "v.2.3.04";
        }
    }
}
