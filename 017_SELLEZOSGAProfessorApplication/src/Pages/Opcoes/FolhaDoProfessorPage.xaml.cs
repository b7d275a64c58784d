/*
 * Code-behind for a page titled Folha do Professor that hosts a web view and ends the view model's
 * busy state when the web view finishes navigating.
 */
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Pages.Opcoes
{
    public partial class FolhaDoProfessorPage : SELLEZOBaseContentPage, IFolhaDoProfessorPage
    {
        public FolhaDoProfessorPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            // Every completed navigation clears IsBusy, including later ones inside the web view,
            // not just the first load.
            webViewFolhaDoProfessor.Navigated += WebViewFolhaDoProfessor_Navigated;
            Title = "Folha do Professor";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            EnableAnalyticsTrackingCurrentPage(Title + Settings.ApplicationLog);
        }

        /// <summary>
        /// The BindingContext must implement IFolhaDoProfessorViewModel. With any other or a null
        /// context the cast yields null and the assignment throws.
        /// </summary>
        private void WebViewFolhaDoProfessor_Navigated(object sender, WebNavigatedEventArgs e)
        {
            ((BindingContext as IFolhaDoProfessorViewModel)).IsBusy = false;
        }
    }
}
