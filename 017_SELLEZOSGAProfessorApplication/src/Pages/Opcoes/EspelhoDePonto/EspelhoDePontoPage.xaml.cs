/*
 * Modal page that shows a document from a given address inside a web view, using the Google Docs
 * viewer, and closes itself when a "ClosePage" message arrives through MessagingCenter.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.CustomControls;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Pages.Opcoes.EspelhoDePonto
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EspelhoDePontoPage : SELLEZO.ValsaZo.Aluno.Application.CustomControls.CustomModalPage
    {
        public EspelhoDePontoPage(string url)
        {
            InitializeComponent();
            // The address is appended as the viewer's url query value, so the viewer service
            // renders the document instead of the web view loading it directly.
            webViewEspelhoDePonto.Source = "https://docs.google.com/viewer?url=" + url;
            webViewEspelhoDePonto.Navigated += WebViewEspelhoDePonto_Navigated;
            MessageCenterClosePage(); 
        }

        private void WebViewEspelhoDePonto_Navigated(object sender, WebNavigatedEventArgs e)
        {
        }
 
        /// <summary>
        /// Unsubscribes first so that calling this more than once leaves a single handler
        /// registered for this page.
        /// </summary>
        public void MessageCenterClosePage()
        {
            MessagingCenter.Unsubscribe<object>(this, "ClosePage");
            MessagingCenter.Subscribe<object>(this, "ClosePage", (sender) =>
            {
                // The message may come from any thread, and popping a modal page has to run on the
                // main UI thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    
                    // Removes the topmost modal page from this page's navigation stack.
                    Navigation.PopModalAsync();
                });
            });
        }
        // Baixa o PDF 
        private async Task DownloadPdf(string uri)
        {
            var httpClient = new System.Net.Http.HttpClient();
            var response = await httpClient.GetAsync(new Uri(uri));

            var bytes = await response.Content.ReadAsByteArrayAsync();
            using (var stream = new System.IO.MemoryStream(bytes, 0, bytes.Length))
            {
                stream.Write(bytes, 0, bytes.Length);
                var i = new Image();
            }
        }
    }
}
