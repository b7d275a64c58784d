/*
 * A news detail page that sets its title to "Notícias" and then enables analytics tracking under
 * that title joined to Settings.ApplicationLog, once at construction.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class DetalheNoticiaPage : SELLEZOBaseContentPage, IDetalheNoticiaPage
    {
        public DetalheNoticiaPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            Title = "Notícias";

            // Title must be assigned first because the tracked name is built from it, giving
            // "Notícias-" followed by the log setting.
            EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
        }
    }
}
