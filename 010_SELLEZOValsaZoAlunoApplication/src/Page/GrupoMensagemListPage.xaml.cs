/*
 * A white-background list page of message groups that enables analytics on every appearance and
 * customizes back navigation. On a back press it runs the base handling first. If the bound view
 * model reports the professor application type, it then broadcasts a request for the professor
 * home screen and reports the press as handled. Otherwise it returns false so default back
 * navigation proceeds.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Core.Enumerators;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class GrupoMensagemListPage : SELLEZOBaseContentPage, IGrupoMensagemListPage
    {
        #region [ Construtores ]

        public GrupoMensagemListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            this.InitializeComponent();
            this.BackgroundColor = Color.White;
        }

        #endregion [ Construtores ]

        #region [ Métodos ]

        protected override void OnAppearing()
        {
            EnableAnalyticsTrackingCurrentPage($"Grupos Mensagens" + "-" + Settings.ApplicationLog);
            base.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // The cast yields null when the binding context is unset or of another type, which
            // leads to returning false.
            var viewModel = BindingContext as IGrupoMensagemListViewModel;

            base.OnBackButtonPressed();

            if (viewModel != null && viewModel.TipoAplicacao == TipoAplicacao.APP_PROFESSOR)
            {
                // Sender and message are the same string, so subscribers must listen with a string
                // sender type and this exact message name.
                Xamarin.Forms.MessagingCenter.Send<string>("carregarTelaInicioProfessor", "carregarTelaInicioProfessor");
                // Returning true cancels the platform's default back navigation, leaving the
                // screen change to the subscriber.
                return true;
            }
            return false;
        }

        #endregion [ Métodos ]
    }
}
