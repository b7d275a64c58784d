/*
 * Code-behind for the message summary list, which loads its XAML and, on each appearance, records
 * an analytics view named after its Title.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class MensagemResumoListPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, Interface.Page.IMensagemResumoListPage
    {
        public MensagemResumoListPage(Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // If Title changes, the tracked name changes too.
            EnableAnalyticsTrackingCurrentPage(Title + "-" + Constants.Settings.ApplicationLog);
            base.OnAppearing();
        }
    }
}
