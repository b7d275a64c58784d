using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Institucional.Application.Page.Ensino
{
    /// <summary>
    /// Detalhe de um item de ensino, com os seus subitens.
    /// </summary>
    public partial class DetalheEnsinoPage : SELLEZOBaseContentPage, ISMCPage, IDetalheEnsinoPage
    {
        #region Construtor

        public DetalheEnsinoPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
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

            this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");
        }

        #endregion
    }
}
