/*
 * Code-behind for a detail page that shows one FormaDeIngresso from its bound view model. Each
 * time the page appears, it starts analytics tracking and links the scroll view's parallax to the
 * header. It then copies the item's Titulo into the page title. Leaving the page forces a garbage
 * collection.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using System;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Page.FormasIngresso
{
    public partial class FormaDeIngressoDetalhePage : SELLEZOBaseContentPage, ISMCPage, IFormaDeIngressoDetalhePage
    {
        #region Construtor
        public FormaDeIngressoDetalhePage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
        }
        #endregion

        #region Sobrescrita

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.EnableAnalyticsTrackingCurrentPage($"{this.Title}-Institucional");

            // Permite que o Parallax Header Funcione corretamente em Android e iOS.
            this.MainScroll.ParallaxView = this.HeaderView;
            

            // This runs after tracking has started, so the tracked name uses the title set before
            // this line. If BindingContext is not an IFormaDeIngressoDetalheViewModel, the as-cast
            // gives null and this line throws.
            this.Title = (this.BindingContext as IFormaDeIngressoDetalheViewModel).FormaDeIngresso.Titulo;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            GC.Collect();
        }
        #endregion
    }
}
