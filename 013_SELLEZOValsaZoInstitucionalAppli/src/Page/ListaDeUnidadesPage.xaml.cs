/*
 * Code-behind for the unit list page. The constructor sets the title on iOS only and stores the
 * connectivity service. Each appearance starts analytics tracking under the page title with an
 * "-Institucional" suffix.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.ValsaZo.Institucional.Application.Helper;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using iOSPage = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace SELLEZO.ValsaZo.Institucional.Application.Page
{
    public partial class ListaDeUnidadesPage : SELLEZOBaseContentPage, ISMCPage, IListaDeUnidadesPage
    {

        #region [ Campos ]

        private ISMCConnectivity _connectivity;

        #endregion

        #region [ Construtor ]

        public ListaDeUnidadesPage(ISMCGoogleAnalytics analytics, ISMCConnectivity connectivity)
            : base(analytics)
        {
            InitializeComponent();

            if (Device.OS == TargetPlatform.iOS)
            {
                this.Title = "Unidades";
            }

            _connectivity = connectivity;
        }
        #endregion



        #region [ Sobrescrita ]

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Tracking starts on every appearance whatever the connectivity. The name comes from
            // the current Title, for example "Unidades-Institucional" on iOS, or whatever title
            // the XAML gives on other platforms.
            this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
        }
        #endregion
    }
}
