/*
 * Code-behind for the message reading page, which loads its XAML and records an analytics view
 * under a fixed page name whenever it appears.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class LerMensagemPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, Interface.Page.ILerMensagemPage
    {

        public LerMensagemPage(Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Tracking is requested before the base OnAppearing runs.
            EnableAnalyticsTrackingCurrentPage($"Ler Mensagem-{Constants.Settings.ApplicationLog}");
            base.OnAppearing();
        }
    }
}
