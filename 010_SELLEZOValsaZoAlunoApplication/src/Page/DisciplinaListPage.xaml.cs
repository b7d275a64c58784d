/*
 * Shows a list of disciplines whose title and toolbar depend on the type of view model bound to
 * it. Each binding-context change sets the title and, for the grades view model, adds notification
 * and institutional toolbar buttons. The back button hands control to default handling while the
 * material list view model is bound. Otherwise it sends the shell back to its first tab.
 */
using SELLEZO.Framework.Mobile.UI.FluentUI;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using Button = Xamarin.Forms.Button;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class DisciplinaListPage : SELLEZOBaseContentPage, IDisciplinaListPage
    {
        #region Construtores

        public DisciplinaListPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();
            // Hands ListClass and the DisciplinaViewModel item type to the base page's event
            // wiring.
            SubscribeEventTo<DisciplinaViewModel>(ListClass);
        }

        #endregion

        #region Sobrescritas

        protected override void OnAppearing()
        {
            EnableAnalyticsTrackingCurrentPage($"{ Title }-{ Settings.ApplicationLog}");
            base.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            //Correção para resolver quando a tela está esperando voltar o assíncrono do material "MarcarAcessoMaterialDisciplinaTurma".
            if (((Xamarin.Forms.Page)this).BindingContext.GetType() == typeof(DisciplinaMaterialListViewModel))
                return false;
            // Returning true after the message keeps this page in place while the shell changes
            // tab.
            MessagingCenter.Send("carregarTelaInicioAluno", "carregarTelaInicioAluno");
            return true;
        }

        protected override void OnBindingContextChanged()
        {
            // Runs before the base call, so title and toolbar are in place before any base-class
            // handling of the new context.
            ConfigurarTelaListaDeDisciplinas();        
            base.OnBindingContextChanged();
        }

        #endregion

        #region Métodos

        private void ConfigurarTelaListaDeDisciplinas()
        {
            DefinirTituloTelaDisciplina();
            DefinirToolbarItems();
        }

        private void DefinirTituloTelaDisciplina()
        {
            // The title is "Disciplinas - Notas e Faltas" for the grades view model and
            // "Disciplinas" for any other context.
            if (((Xamarin.Forms.Page)this).BindingContext is IDisciplinaNotaListViewModel)
                Title = "Disciplinas - Notas e Faltas";
            else
                Title = "Disciplinas";
        }

        private void DefinirToolbarItems()
        {
            // Both buttons are added only for the grades view model and only when Origem is not
            // "1".
            if (((Xamarin.Forms.Page)this).BindingContext is IDisciplinaNotaListViewModel && ApplicationAlunoProperties.Origem != "1")
            {
                // The icon reflects HasNewNotifications at the moment of configuration; nothing
                // here refreshes it later.
                var notificationIconName = CommonProperties.HasNewNotifications ? "IcoNotificacoesActive" : "IcoNotificacoes";

                var notificacaoItem = new ToolbarItem
                {
                    IconImageSource = (ImageSource)notificationIconName,
                    Order = ToolbarItemOrder.Primary,
                    Text = "Notificacões",
                    Priority = 0
                };
                // The commands come from the bound view model, so it must expose
                // NotificacaoCommand and InstitucionalCommand.
                notificacaoItem.SetBinding(ToolbarItem.CommandProperty, new Binding("NotificacaoCommand"));
                ToolbarItems.Add(notificacaoItem);

                var instiIconName = "IconInsti";

                // Priority 1 places this button after the notification button, which has priority
                // 0.
                var institucionalItem = new ToolbarItem
                {
                    IconImageSource = (ImageSource)instiIconName,
                    Order = ToolbarItemOrder.Primary,
                    Priority = 1
                };
                institucionalItem.SetBinding(ToolbarItem.CommandProperty, new Binding("InstitucionalCommand"));
                ToolbarItems.Add(institucionalItem);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        #endregion
    }
}
