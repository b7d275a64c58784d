/*
 * Code-behind for an information page with a parallax header. The constructor sets the title on
 * iOS only, links the scroll view's parallax to the header and keeps the connectivity service.
 * Each appearance re-runs the parallax and starts analytics tracking, but only when the device is
 * online.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Helper;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Institucional.Services;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Page
{
    public partial class InformacoesPage : SELLEZOBaseContentPage, ISMCPage, IInformacoesPage
    {
        private ISMCConnectivity _connectivity;

        public InformacoesPage(ISMCGoogleAnalytics analytics, ISMCConnectivity connectivity)
        {
            InitializeComponent();

            if (Device.OS == TargetPlatform.iOS)
            {
                this.Title = "Informações";
            }

            this.MainScroll.ParallaxView = this.HeaderView;
            _connectivity = connectivity;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            //Força a chama do método de parallax
            this.MainScroll.Parallax();

            // Connectivity is checked on every appearance, so tracking is skipped for any visit
            // made while offline.
            if(_connectivity.IsConnected)
            { 
                this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
            }
        }
    }
}
