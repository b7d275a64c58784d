/*
 * Banner page whose back-button override returns true, so the hardware back press is consumed and
 * never leaves the page.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;

using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class BannerPage : SELLEZOBaseContentPage, IBannerPage
    {
        public BannerPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
