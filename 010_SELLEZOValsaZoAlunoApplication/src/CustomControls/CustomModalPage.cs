/*
 * A content page type with no own members, forwarding no arguments or an analytics instance to
 * SELLEZOBaseContentPage.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class CustomModalPage : SELLEZOBaseContentPage
    {
        public CustomModalPage() : base() { }
        public CustomModalPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
        }
    }
}
