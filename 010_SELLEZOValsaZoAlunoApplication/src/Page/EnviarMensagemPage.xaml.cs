/*
 * Message-sending page that passes the analytics service to its base and logs a page view each
 * time it appears.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class EnviarMensagemPage : SELLEZOBaseContentPage, IEnviarMensagemPage
    {
        public EnviarMensagemPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // The tracked name joins the page title and Settings.ApplicationLog with a hyphen, so
            // a title "Mensagem" and a log value "X" give "Mensagem-X".
            EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
            base.OnAppearing();
        }
    }
}
