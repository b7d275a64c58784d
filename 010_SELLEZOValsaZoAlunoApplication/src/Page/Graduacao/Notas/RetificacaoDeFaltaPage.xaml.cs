using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.Notas
{
    /// <summary>
    /// Página (modal) da solicitação de retificação de uma falta.
    /// </summary>
    public partial class RetificacaoDeFaltaPage : SELLEZOBaseContentPage, IRetificacaoDeFaltaPage
    {
        #region Construtores

        public RetificacaoDeFaltaPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();
            this.Title = "Retificação de Falta";
            EnableAnalyticsTrackingCurrentPage(Title);
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Fecha a página modal sem enviar.
        /// </summary>
        private async void Fechar_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync(false);
        }

        #endregion
    }
}
