/*
 * Shows the attendance call list on a white background. When the page disappears it calls Recycle
 * on the frequency tap-button image after the base handling.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Application.CustomControls;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.Frequencia;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class ChamadaListPage : SELLEZOBaseContentPage, IChamadaListPage
    {
        public ChamadaListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            Title = "Frequência";
            InitializeComponent();
            BackgroundColor = Color.White;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Runs after base.OnDisappearing, so the image is recycled once the base class has
            // finished its own disappearing work.
            ImageFrequencyTapButton.Recycle();
        }

        private void ItemTappedDataBinding(object sender, ItemTappedEventArgs e)
        {
        }
    }
}
