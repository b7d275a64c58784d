/*
 * Professor home page. It shows the navigation bar with a back button and logs a login event to
 * analytics when it is built. It reports the screen on each appearance and turns the back button
 * into a "SetInstitucionalAplicacao" message.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class HomePage : SELLEZOBaseContentPage, IHomePage, ISMCPage
    {
        public HomePage(ISMCGoogleAnalytics analytics):base(analytics)
        {
            InitializeComponent();
            BackgroundColor = Color.White;
            InitialConfiguration();
            // This event is logged once each time the page is constructed, not on each appearance.
            analytics.TrackApplicationEvent("professor", "login_professor");
        }

        /// <summary>
        /// Define as opções de visualização da tolbar da página.
        /// </summary>
        void InitialConfiguration()
        {
            NavigationPage.SetHasNavigationBar(this, true);
            NavigationPage.SetHasBackButton(this, true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Title is not set in this class, so the name uses whatever Title holds at this point,
            // and a null Title leaves only the suffix.
            base.EnableAnalyticsTrackingCurrentPage(Title + "- SGA Professor");
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<object>(this, "SetInstitucionalAplicacao");
            return true;

        }
    }
}
