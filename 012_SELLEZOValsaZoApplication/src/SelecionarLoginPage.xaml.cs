/*
 * Shows the screen where the user picks a login, and on an Android-style back press or a tap on
 * the hidden toolbar item it broadcasts "SetInstitucionalAplicacao" through MessagingCenter
 * instead of leaving the page. The constructor builds the view, sets up the navigation bar and
 * binds a SelecionarLoginViewModel. It then queues a version check on the main thread. When the
 * device is online and the institutional service returns a non-empty message, the app's main page
 * is replaced and the message is handed to ValidarMensagemDoServidor.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Application.Interface;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.Interface;
using SELLEZO.ValsaZo.Institucional.Application;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.ValsaZo.Professor.Application;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Application
{
    /// <summary>Página que irá exibir a opção de selecionar login</summary>
    public partial class SelecionarLoginPage : SELLEZOBaseContentPage, ISelecionarLoginPage
    {
        /// <summary>
        /// Created and wired to BackButtonItem_Clicked in the constructor, but never added to
        /// ToolbarItems here, so only code that holds this property can raise its Clicked event.
        /// </summary>
        public ToolbarItem BackButtonItem { get; set; }
        /// <summary>
        /// Each read calls Create on the container again, so every use gets whatever the container
        /// hands out at that moment rather than a stored instance.
        /// </summary>
        private ISMCConnectivity _connectivity { get { return SELLEZOIocContainer.Current.Create<ISMCConnectivity>(); } }

        /// <summary>Construtor</summary>
        public SelecionarLoginPage()
        {
            InitializeComponent();

            Title = "Selecionar";
            EnableAnalyticsTrackingCurrentPage("Selecionar Login - Institucional");

            // Botão de voltar sem estar acessível na tela
            BackButtonItem = new ToolbarItem();
            BackButtonItem.Clicked += BackButtonItem_Clicked;

            // Habilita o botão voltar.
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, true);
            Xamarin.Forms.NavigationPage.SetBackButtonTitle(this, "Voltar");
            Xamarin.Forms.NavigationPage.SetHasBackButton(this, true);

            // The view model supplies the two commands the buttons bind to. Its navigation service
            // comes from the professor services container, not from SELLEZOIocContainer.
            BindingContext = new SelecionarLoginViewModel(ServicesModule.Container.Resolve<ISMCNavigationService>());

            //Valida se não esta desatualizado
            Device.BeginInvokeOnMainThread(async () =>
            {
                // When the device is offline the version check is skipped entirely, and the page
                // stays usable.
                if (_connectivity.IsConnected)
                {
                    var validarVersao = await SELLEZOIocContainer.Current.Resolve<IInstitucionalServices>().ValidarVersaoGlobalDoAplicativoInstitucional();

                    if (!string.IsNullOrEmpty(validarVersao))
                    {
                        // The page is swapped for an empty page before the server message is
                        // shown, so the login options are no longer reachable once the version is
                        // rejected.
                        global::Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new ContentPage());
                        ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(validarVersao);
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// Returning true tells Xamarin.Forms the press is handled, so the page is never popped.
        /// Any exception from the send is swallowed so the back press cannot crash the app.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                MessagingCenter.Send<object>(this, "SetInstitucionalAplicacao");
            }
            catch (System.Exception)
            { }
            return true;
        }

        /// <summary>
        /// Sends the same message as OnBackButtonPressed, but without the try/catch around it.
        /// </summary>
        void BackButtonItem_Clicked(object sender, System.EventArgs e)
        {
            MessagingCenter.Send<object>(this, "SetInstitucionalAplicacao");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
