/*
 * Page hosting a web view whose loading indicator follows navigation: it is shown and spun when a
 * navigation begins and hidden and stopped when it ends.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuporteTecnicoPage : SELLEZOBaseContentPage, ISuporteTecnicoPage
    {
        public SuporteTecnicoPage()
        {
            InitializeComponent();

            // The handlers are attached after InitializeComponent, since the web view and
            // indicator fields stay null until then.
            _suporteTecnicoWebView.Navigating += _suporteTecnicoWebView_Navigating;
            _suporteTecnicoWebView.Navigated += _suporteTecnicoWebView_Navigated;
        }

        private void _suporteTecnicoWebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // This runs for every navigation the web view starts, including later link taps, not
            // just the first load.
            this.loadingIndicator.IsVisible = true;
            this.loadingIndicator.IsRunning = true;
        }

        private void _suporteTecnicoWebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            this.loadingIndicator.IsVisible = false;
            this.loadingIndicator.IsRunning = false;
        }

        protected override void OnDisappearing()
        {
            // Handlers are attached only in the constructor, so once detached here they stay
            // detached for this page instance.
            _suporteTecnicoWebView.Navigating -= _suporteTecnicoWebView_Navigating;
            _suporteTecnicoWebView.Navigated -= _suporteTecnicoWebView_Navigated;
        }
    }
}
