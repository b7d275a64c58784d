/*
 * Code-behind for the page listing a message's recipients, which loads its XAML, clears each
 * tapped row's selection and records an analytics view on each appearance.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class VerListaDestinatariosPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, Interface.Page.IVerListaDestinatariosPage
    {
        public VerListaDestinatariosPage(Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            
            // The handler is attached once, right after InitializeComponent has created ListClass.
            ListClass.ItemTapped += ListClass_ItemTapped;
        }

        /// <summary>
        /// Setting SelectedItem to null stops the tapped row from staying highlighted, and the same
        /// row can then be tapped again.
        /// </summary>
        void ListClass_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            EnableAnalyticsTrackingCurrentPage($"Destinatários da Mensagem-{Constants.Settings.ApplicationLog}");
            base.OnAppearing();
        }
    }
}
