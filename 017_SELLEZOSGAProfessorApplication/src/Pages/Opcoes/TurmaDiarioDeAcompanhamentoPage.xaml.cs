/*
 * Code-behind for a white page titled Diário de Acompanhamento that lists classes. Its ListClass
 * selection is forwarded as a TurmaViewModel through SubscribeEventTo.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;

using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Pages.Opcoes
{
    public partial class TurmaDiarioDeAcompanhamentoPage : SELLEZOBaseContentPage, ITurmaDiarioDeAcompanhamentoPage
    {
        public TurmaDiarioDeAcompanhamentoPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            BackgroundColor = Color.White;
            Title = "Diário de Acompanhamento";
            // Registra o item escolhido
            this.SubscribeEventTo<TurmaViewModel>(ListClass);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Unlike the other pages here, the tracked name is the bare title with no application
            // suffix.
            EnableAnalyticsTrackingCurrentPage(Title);
        }
    }
}
