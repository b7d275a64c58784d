/*
 * Code-behind for the virtual ID card page, which only loads its compiled XAML and reports views
 * to analytics.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Pages.Opcoes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarteirinhaProfessorPage : SELLEZOBaseContentPage, ICarteirinhaProfessorPage
    {
        public CarteirinhaProfessorPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Title is set here rather than in the constructor, so it is in place before the
            // tracked name is built on every appearance.
            Title = "Carteirinha virtual";
            EnableAnalyticsTrackingCurrentPage(Title + "- SGA Professor");
        }
    }
}
