/*
 * Code-behind that builds its XAML layout and, on every appearance, runs the base OnAppearing and
 * then records an analytics page view named from Title plus "-Institucional".
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Institucional.Application.Page.FormasIngresso
{
    /// <summary>
    /// Lista das formas de ingresso; um toque abre o detalhe.
    /// </summary>
    public partial class FormasDeIngressoOpcoesPage : SELLEZOBaseContentPage, ISMCPage, IFormasDeIngressoOpcoesPage
    {
        #region Construtor

        public FormasDeIngressoOpcoesPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();
        }

        #endregion

        #region Sobrescrita

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs after base.OnAppearing and reads Title at that moment, so the name tracked
            // is whatever title the page has when it appears.
            this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
        }

        #endregion
    }
}
