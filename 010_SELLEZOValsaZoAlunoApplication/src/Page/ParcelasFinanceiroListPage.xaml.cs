/*
 * Code-behind for the list of financial instalments: it loads its XAML, subscribes the list
 * through the base-class helper and records an analytics view on each appearance.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class ParcelasFinanceiroListPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, Interface.Page.IParcelasFinanceiroListPage
    {
        public ParcelasFinanceiroListPage(Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics analytics):base(analytics)
        {
            InitializeComponent();
            // The generic argument names the instalment view model as the list's item type.
            SubscribeEventTo<ViewModel.InputModel.Financeiro.ParcelaFinanceiroViewModel>(ListClass);
        }

        protected override void OnAppearing()
        {
            EnableAnalyticsTrackingCurrentPage(Title + "-" + Constants.Settings.ApplicationLog);
            base.OnAppearing();
        }
    }
}
