/*
 * Code-behind for the class list shown in the Notas tab. It loads its XAML, uses a white
 * background and hooks ListClass so a chosen TurmaViewModel item is passed on through
 * SubscribeEventTo.
 */
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.Pages.Base;

using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class TurmaListPage : SELLEZOBaseContentPage, ITurmaListPage
    {
        public TurmaListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            BackgroundColor = Color.White;
            // Registra o item escolhido
            this.SubscribeEventTo<TurmaViewModel>(ListClass);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each appearance is tracked under the page title plus a fixed application suffix.
            EnableAnalyticsTrackingCurrentPage(Title + "- SGA Professor");
        }
    }
}
