/*
 * Code-behind for the institution menu page: the constructor hands the analytics service to the
 * base page and loads the XAML. Each time the page appears, tracking is enabled under the page
 * title followed by "-Institucional"; for example, a title of Sobre gives "Sobre-Institucional".
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Institucional.Application.Page.ADorraNor
{
    /// <summary>
    /// Menu sobre a instituição: apresentação, missão e valores e reitoria.
    /// </summary>
    public partial class ADorraNorOpcoesPage : SELLEZOBaseContentPage, ISMCPage, IADorraNorOpcoesPage
    {
        #region Construtor

        public ADorraNorOpcoesPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();
        }

        #endregion

        #region Sobrescrita

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
        }

        #endregion
    }
}
