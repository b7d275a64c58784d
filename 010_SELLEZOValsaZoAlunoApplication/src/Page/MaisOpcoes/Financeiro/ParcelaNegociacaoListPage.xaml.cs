/*
 * Page for a list of negotiated installments: the constructor loads the XAML layout, sets a white
 * background and hands the XAML element GrupoDeParcelas to the base class's event subscription for
 * ParcelaNegociacaoViewModel, and each appearance reports the page title to analytics.
 */
using FFImageLoading.Forms;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.Financeiro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParcelaNegociacaoListPage : IParcelaNegociacaoListPage
    {
        public ParcelaNegociacaoListPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();
            BackgroundColor = Color.White;
            // Must come after InitializeComponent, which assigns GrupoDeParcelas from the XAML;
            // before that call the field is still null.
            SubscribeEventTo<ParcelaNegociacaoViewModel>(GrupoDeParcelas);
        }

        protected override void OnAppearing()
        {
            // Uses Title as it stands at each appearance.
            EnableAnalyticsTrackingCurrentPage(Title);
            base.OnAppearing();
        }
    }
}
