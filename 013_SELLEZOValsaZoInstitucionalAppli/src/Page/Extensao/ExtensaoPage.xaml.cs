/*
 * Code-behind for a page whose scroll view drives a parallax header, and which reports each visit
 * to analytics under its title followed by "-Institucional".
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Institucional.Application.Page.Extensao
{
    /// <summary>
    /// Extensão.
    /// </summary>
    public partial class ExtensaoPage : SELLEZOBaseContentPage, ISMCPage, IExtensaoPage
    {
        #region Construtor

        public ExtensaoPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            // This must run first, because it creates MainScroll and HeaderView, and they would be
            // null when the parallax view is assigned.
            InitializeComponent();

            // Ajustando Parallax
            this.MainScroll.ParallaxView = this.HeaderView;
        }

        #endregion

        #region Sobrescrita

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Força a chamada do método de parallax
            this.MainScroll.Parallax();

            // Title is read at each appearance, so a page titled "X" is tracked as
            // "X-Institucional".
            this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
        }

        #endregion
    }
}
