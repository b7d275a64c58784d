/*
 * A message detail page whose only added behavior is analytics: each time it appears, it enables
 * tracking under the fixed name "Detalhes Mensagem" before the base appearing logic runs.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class DetalheMensagemPage : SELLEZOBaseContentPage, IDetalheMensagemPage
    {
        #region [ Construtores ]

        public DetalheMensagemPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
        }

        #endregion [ Construtores ]

        protected override void OnAppearing()
        {
            // Called on every appearance rather than once in the constructor.
            EnableAnalyticsTrackingCurrentPage("Detalhes Mensagem");
            base.OnAppearing();
        }
    }
}
