/*
 * Code-behind for a Xamarin.Forms page that builds its compiled XAML, attaches the ListaResumo
 * list to the base page's event subscription for ParcelaFinanceiroViewModel items, and sends an
 * analytics tracking name each time the page appears.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.Financeiro {
    /// <summary>
    /// Página de Resumo de Negociação
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResumoNegociacaoPage : SELLEZOBaseContentPage, IResumoNegociacaoPage {

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="analytics"></param>
        public ResumoNegociacaoPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            // ListaResumo only exists after InitializeComponent has built the XAML tree, so this
            // subscription must follow that call.
            SubscribeEventTo<ParcelaFinanceiroViewModel>(ListaResumo);
        }

        /// <summary>
        /// Evento acionado a página for mostrada na tela.
        /// </summary>
        protected override void OnAppearing()
        {
            // The tracked name joins the page Title and Settings.ApplicationLog with a hyphen, so
            // a Title of "Resumo" yields "Resumo-" followed by the log value.
            EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
            base.OnAppearing();
        }
    }
}
