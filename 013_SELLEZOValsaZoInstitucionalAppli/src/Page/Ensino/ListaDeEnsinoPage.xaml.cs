/*
 * Code-behind for the teaching list page: it loads its XAML with the analytics service handed to
 * the base page. On each appearance it enables tracking under the page title followed by
 * "-Institucional", so a title of Cursos is tracked as "Cursos-Institucional".
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Institucional.Application.Page.Ensino
{
    /// <summary>
    /// Lista de ensino; um toque abre o detalhe do item.
    /// </summary>
    public partial class ListaDeEnsinoPage : SELLEZOBaseContentPage, ISMCPage, IListaDeEnsinoPage
    {
        #region Construtor

        public ListaDeEnsinoPage(ISMCGoogleAnalytics analytics)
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
