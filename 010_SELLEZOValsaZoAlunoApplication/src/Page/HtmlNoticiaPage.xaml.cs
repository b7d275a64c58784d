/*
 * A page that shows news HTML content and takes its title from the bound view model each time it
 * appears.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class HtmlNoticiaPage : SELLEZOBaseContentPage, IHtmlNoticiaPage
    {
        #region [ Construtores ]

        public HtmlNoticiaPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            // This runs before OnAppearing copies the view model's title, so the tracked name uses
            // the title left by InitializeComponent, not the news title.
            EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
        }

        #endregion [ Construtores ]

        #region [ Métodos ]

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The pattern match skips the title update when no binding context is set or it has
            // another type.
            if (BindingContext is IHtmlNoticiaViewModel viewModel)
            {
                Title = viewModel.Title;
            }
        }

        #endregion [ Métodos ]
    }
}
