/*
 * Code-behind for the search page. On every idiom except tablet, it fixes the header and content
 * rows at 430 units, and it links the parallax header. Each appearance sets the title "Pesquisa"
 * and then starts analytics tracking under it.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Page.Pesquisa
{
    public partial class PesquisaPage : SELLEZOBaseContentPage, ISMCPage, IPesquisaPage
    {

        public PesquisaPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();

            if (Xamarin.Forms.Device.Idiom != TargetIdiom.Tablet)
            {
                // Both rows get the same height; on tablets the heights from the XAML are kept.
                this.Row1Header.Height = this.Row1Content.Height = new GridLength(430);
            }

            // Ajustando Parallax
            this.MainScroll.ParallaxView = this.HeaderView;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.Title = "Pesquisa";

            this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
        }
    }
}
