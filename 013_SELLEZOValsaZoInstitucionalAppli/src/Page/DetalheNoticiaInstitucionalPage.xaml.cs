/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its XAML; the constructor only
 * loads that layout and shows the navigation bar.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Page
{
    public partial class DetalheNoticiaInstitucionalPage : SELLEZOBaseContentPage, IDetalheNoticiaInstitucionalPage
    {
        public DetalheNoticiaInstitucionalPage()
        {
            InitializeComponent();

            // This attached setting only takes effect when the page is hosted inside a
            // NavigationPage.
            NavigationPage.SetHasNavigationBar(this, true);
        }
    }
}
