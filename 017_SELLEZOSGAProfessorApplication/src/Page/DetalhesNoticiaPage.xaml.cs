/*
 * News detail page titled "Notícias" that only reports itself to analytics each time it appears.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class DetalhesNoticiaPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, IDetalhesNoticiaPage
    {
        public DetalhesNoticiaPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            this.Title = "Notícias";
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Title was set in the constructor, so the name sent is "Notícias- SGA Professor".
            EnableAnalyticsTrackingCurrentPage(Title + "- SGA Professor");
        }
    }
}
