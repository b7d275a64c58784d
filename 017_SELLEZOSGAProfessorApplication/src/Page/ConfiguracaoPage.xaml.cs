/*
 * Configuration page titled "Configuração" that, on every appearance, reports itself to analytics
 * and writes a fixed version string into lblVersion.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class ConfiguracaoPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, IConfiguracaoPage
    {
        public ConfiguracaoPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();
           this.Title = "Configuração";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Title is set in the constructor, so the tracked page name is "Configuração- SGA
            // Professor".
            EnableAnalyticsTrackingCurrentPage(this.Title + "- SGA Professor");

            lblVersion.Text = "v.2.3.04";
        }
    }
}
