/*
 * Web view page that blocks the back button while its view model is mandatory. It closes its modal
 * when the web view navigates to a URL containing "CloseWebView".
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;

using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class GenericWebViewPage : SELLEZOBaseContentPage, IGenericWebViewPage
    {
        public GenericWebViewPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // BindingContext must implement IGenericWebViewModel; Obrigatorio being true consumes
            // the back press.
            return (BindingContext as IGenericWebViewModel).Obrigatorio || base.OnBackButtonPressed();
        }

        private void WebViewNoticiaNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.Contains("CloseWebView"))
            {
                // The navigation itself is not cancelled, and the pop is not awaited.
                Navigation.PopModalAsync();
            }
        }
    }
}
