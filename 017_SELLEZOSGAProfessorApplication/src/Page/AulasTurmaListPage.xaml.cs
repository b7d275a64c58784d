/*
 * Shows the list of lessons for a class under the title "Frequência". The constructor loads the
 * XAML and passes the ListClass view to the base SubscribeEventTo for AulaFrequenciaViewModel
 * items. Each appearance reports the screen to analytics.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class AulasTurmaListPage : SELLEZOBaseContentPage, IAulasTurmaListPage, ISMCPage
    {

        public AulasTurmaListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            Title = "Frequência";
            InitializeComponent();
            BackgroundColor = Color.White;

            // InitializeComponent must run first so that ListClass, which is created from the
            // XAML, is not null here.
            SubscribeEventTo<AulaFrequenciaViewModel>(ListClass);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            base.EnableAnalyticsTrackingCurrentPage("Lista de aulas - Professor");
        }

    }
}
