/*
 * A page type over SELLEZOBaseContentPage that adds nothing, passing no arguments or an analytics
 * instance to the matching base constructor.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class CustomBackButtonPage : SELLEZOBaseContentPage
    {
        public CustomBackButtonPage() : base() { }

        public CustomBackButtonPage(ISMCGoogleAnalytics analytics) : base(analytics) { }
    }
}
