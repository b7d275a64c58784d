using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    /// <summary>
    ///  Página para apresentar os dados da tela de notas e frequência.
    /// </summary>
    public partial class NotasFrequenciaPage : SELLEZOBaseContentPage, INotasFrequenciaPage
    {
        /// <summary>
        /// Construtor da página para apresentar os dados da tela de notas e frequência.
        /// </summary>
        public NotasFrequenciaPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            // The title is also used as the analytics page name in OnAppearing.
            InitializeComponent();
            Title = "Notas e faltas";

            // Colocando uma seta para trás quando o botão na barra superior for pressionado
            NavigationPage.SetHasBackButton(this, true);
            NavigationPage.SetBackButtonTitle(this, "Voltar");
        }

        private void MenuRetificacaoDeFaltas()
        {
            // The rectification item appears only when the setting for
            // TypeConfiguracao.RetificacaoDeFaltas is visible.
            var verificaDesabilitado = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.RetificacaoDeFaltas).IsVisible;
            if (verificaDesabilitado == true)
            {
                var item = new ToolbarItem
                {
                    IconImageSource = ImageSource.FromFile("IconMenuFreqBranco.png"),
                    Text = "Retificação de Faltas",
                };
                // This item has no click handler, so it only shows.
                this.ToolbarItems.Add(item);
            }
        }

        #region Eventos
        protected override void OnAppearing()
        {
            this.EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);

            base.OnAppearing();
        }
        #endregion
    }
}
