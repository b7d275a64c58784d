/*
 * Builds the student news home page. It sets the title and navigation bar, hooks the news list
 * events, records a login analytics event, and adds notification and institutional toolbar items
 * bound to view model commands. It then refreshes the notification icon whenever
 * "AtualizarStatusNotificacaoAluno" arrives. The constructor order matters: BackButtonItem must
 * exist before events are attached, and the notification item must exist before the icon update
 * can run.
 */
using Plugin.Calendars.Abstractions;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    /// <summary>
    /// Página para exibição inicial de notícias
    /// </summary>
    public partial class InicioPage : SELLEZOBaseContentPage, IAlunoInicioPage
    {
        #region Construtores
        /// <summary>
        /// Construtor da Página.
        /// </summary>
        public InicioPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            // Must come before SubscribeEvents, which attaches a handler to the BackButtonItem
            // created here; reversing the order would dereference null.
            InitialConfiguration();
            SubscribeEvents();
            analytics.TrackApplicationEvent("aluno", "login_aluno");
            InitializeToolbar();
            // Comes after InitializeToolbar because the message handler writes to
            // _notificacaoToolbarItem.
            SubscribeMessageCenter();
        }

        private void BackButtonItem_Clicked(object sender, EventArgs e)
        {
        }
        #endregion

        #region Propriedades

        private ToolbarItem _notificacaoToolbarItem { get; set; }
        private ToolbarItem _institucionalToolbarItem { get; set; }

        public ToolbarItem BackButtonItem { get; set; }

        #endregion

        #region Eventos

        /// <summary>
        /// Método para Registra os eventos a serem executados na página.
        /// </summary>
        public void SubscribeEvents()
        {
            // Registrando os eventos a serem executados na lista.
            SubscribeEventTo<NoticiaViewModel>(noticiasList);
            BackButtonItem.Clicked += BackButtonItem_Clicked;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Método para Inicializa o titulo e as configurações de navegação da página.
        /// </summary>
        private void InitialConfiguration()
        {
            Title = "Notícias";

            BackButtonItem = new ToolbarItem();
            NavigationPage.SetHasNavigationBar(this, true);
            NavigationPage.SetBackButtonTitle(this, "Voltar");
            NavigationPage.SetHasBackButton(this, true);
        }

        private void InitializeToolbar()
        {
            // Notificações
            string image = CommonProperties.HasNewNotifications == true ? "IcoNotificacoesActive" : "IcoNotificacoes";

            // The starting icon reflects CommonProperties.HasNewNotifications when the page is
            // built. Priority 0 places this item before the institutional item, which has priority
            // 1.
            _notificacaoToolbarItem = new ToolbarItem
            {
                IconImageSource = image,
                Order = ToolbarItemOrder.Primary,
                Text = "Notificacões",
                Priority = 0
            };

            // The command resolves by name against the page's BindingContext, so it stays null
            // until a view model exposing NotificacaoCommand is bound.
            _notificacaoToolbarItem.SetBinding(ToolbarItem.CommandProperty, new Binding("NotificacaoCommand"));

            ToolbarItems.Add(_notificacaoToolbarItem);

            // Institucional
            string imageInstitucional = "IconInsti";

            _institucionalToolbarItem = new ToolbarItem()
            {
                IconImageSource = imageInstitucional,
                Order = ToolbarItemOrder.Primary,
                Priority = 1
            };

            _institucionalToolbarItem.SetBinding(ToolbarItem.CommandProperty, new Binding("InstitucionalCommand"));

            ToolbarItems.Add(_institucionalToolbarItem);
        }

        private void SubscribeMessageCenter()
        {
            // Unsubscribing this page first means a second call does not register a duplicate
            // handler.
            MessagingCenter.Unsubscribe<string>(this, "AtualizarStatusNotificacaoAluno");
            MessagingCenter.Subscribe<string>(this, "AtualizarStatusNotificacaoAluno", (sender) =>
            {
                UpdateNotificationIcon();
            });
        }

        public void UpdateNotificationIcon()
        {
            // Reads the flag again at message time, so the icon follows the current notification
            // state rather than the one from construction.
            _notificacaoToolbarItem.Icon = CommonProperties.HasNewNotifications ? "IcoNotificacoesActive.png" : "IcoNotificacoes.png";
        }

        /// <summary>
        /// Executado quando a página dever ser exibida.
        /// </summary>
        protected override void OnAppearing()
        {
            this.EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
            base.OnAppearing();

            System.GC.Collect();
        }

        /// <summary>
        /// Does nothing when BindingContext is not an InicioViewModel, because of the
        /// null-conditional call.
        /// </summary>
        public void ShowPage()
        {
            (BindingContext as InicioViewModel)?.Navigation.PushAsync<IAlunoInicioPage, IInicioViewModel>();
        }

        #endregion

        #region Eventos
        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
            // Returning true keeps the page on screen; the subscriber to the institutional message
            // handles what happens next.
            return true;
        }

        /// <summary>
        /// Sends the same message as the hardware back button, so both paths lead to the same
        /// place.
        /// </summary>
        public void NavigateBackButton_Clicked()
        {
            MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
        }
        #endregion
    }
}
