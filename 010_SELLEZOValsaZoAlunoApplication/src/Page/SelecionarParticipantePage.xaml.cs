/*
 * Code-behind for the participant selection page, which loads its XAML, keeps a back button in the
 * navigation bar and records an analytics view on each appearance.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class SelecionarParticipantePage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, Interface.Page.ISelecionarParticipantePage
    {
        public SelecionarParticipantePage(Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            // This is set on the page itself, so it applies when the page is shown inside a
            // NavigationPage.
            NavigationPage.SetHasBackButton(this, true);
        }

        protected override void OnAppearing()
        {
            EnableAnalyticsTrackingCurrentPage($"Selecionar Participantes-{Constants.Settings.ApplicationLog}");
            base.OnAppearing();
        }
    }
}
