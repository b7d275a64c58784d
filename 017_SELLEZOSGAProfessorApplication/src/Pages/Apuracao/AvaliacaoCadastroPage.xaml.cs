/*
 * Xamarin.Forms page for registering an evaluation per student, titled "Avaliação", with analytics
 * handed to the base page.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Pages.Apuracao
{
    public partial class AvaliacaoCadastroPage : SELLEZOBaseContentPage, IAvaliacaoCadastroPage
    {
        public AvaliacaoCadastroPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            base.Title = "Avaliação";

            InitializeComponent();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so the page path is reported to analytics each time the
            // user returns to this page.
            this.EnableAnalyticsTrackingCurrentPage("Notas -> Avaliação/Alunos -> Avaliação por aluno- SGA Professor");
        }
    }
}
