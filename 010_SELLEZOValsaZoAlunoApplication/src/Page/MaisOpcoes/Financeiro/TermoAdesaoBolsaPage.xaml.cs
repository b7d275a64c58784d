using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.Financeiro
{
    /// <summary>
    /// Página dos termos de concessão de bolsa; tocar um termo abre a sua adesão.
    /// </summary>
    public partial class TermoAdesaoBolsaPage : SELLEZOBaseContentPage, ITermoAdesaoBolsaPage
    {
        #region [ Construtores ]

        public TermoAdesaoBolsaPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            // O termo tocado vai para o SelectedItem da view model, que abre a adesão.
            SubscribeEventTo<AlunosTermosConcessaoBolsaViewModel>(ListaTermos);
        }

        #endregion [ Construtores ]

        #region [ Métodos ]

        protected override void OnAppearing()
        {
            EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
            base.OnAppearing();
        }

        #endregion [ Métodos ]
    }
}
