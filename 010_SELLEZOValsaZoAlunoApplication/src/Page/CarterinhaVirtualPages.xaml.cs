/*
 * A virtual student card page that, on construction, builds its view and reports one application
 * event through an analytics service resolved from DependencyService.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class CarterinhaVirtualPages : SELLEZOBaseContentPage, ICarteirinhaVirtualPage
    {
        public CarterinhaVirtualPages() : base()
        {
            InitializeComponent();
            // Analytics is not injected here, so it is looked up at construction and the event is
            // sent once per page instance, not per appearance.
            DependencyService.Get<ISMCGoogleAnalytics>().TrackApplicationEventAluno("carteirinha_virtual");
        }
    }
}
