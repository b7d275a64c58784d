/*
 * Code-behind page that builds its XAML layout once and, every time it appears, sets its title and
 * logs an analytics page view.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Institucional.Application.Page.Configuracao
{
    public partial class ConfiguracaoInstituicaoPage : SELLEZOBaseContentPage, IConfiguracaoInstituicaoPage
    {
        public ConfiguracaoInstituicaoPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Set before tracking, because the analytics name is built from Title.
            Title = "Configurações";
            // Logs the page as "Configurações-Institucional".
            EnableAnalyticsTrackingCurrentPage(Title + "-" + "Institucional");
        }
    }
}
