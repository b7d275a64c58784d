using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.IoC.Configuration;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.SimpleInjector;
using SELLEZO.Framework.Mobile.UI;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.Navigation;
using SELLEZO.ValsaZo.Application.IoC;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Application.Interface;
using SELLEZO.ValsaZo.Institucional.Application;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Page;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.ValsaZo.Professor.Application;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Linq;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace SELLEZO.ValsaZo.Application
{
    public class App : SELLEZOApplication
    {
        private bool registered = false;

        public static Size ScreenSize { get; set; }
        public object AplicarEstilo { get; private set; }

        private ISMCConnectivity _connectivity => SELLEZOIocContainer.Current.Create<ISMCConnectivity>();


        #region [ Construtores ]

        public App(ISMCContainerModule platformModule = null) : base(platformModule)
        {
            ApplicationHelper.Context = this;
        }

        #endregion [ Construtores ]

        #region [ Métodos ]

        /// <summary>
        /// Order matters: every module is added before the container is configured, view models are
        /// registered against the configured container, and StartPage runs last because the pages
        /// it builds resolve services.
        /// </summary>
        protected override void SELLEZOFrameworkSetup()
        {
            Container.Add(PlatformModule);
            Container.Add(new AppModule());

            AppProfessor.RegisterModules(Container);
            AppAluno.RegisterModules(Container);
            AppInstitucional.RegisterModules(Container);

            SELLEZO.Framework.Mobile.IoC.Configuration.SELLEZOIoCConfiguration.Configure(SELLEZOFrameworkSimpleInjectorContainerFactory.Create(), Container.Items.ToArray());
            SELLEZONavigationService.RegisterViewModels(SELLEZOIocContainer.Current);
            SELLEZO.Framework.Mobile.Resources.SELLEZOResourceManager.Register(new System.Collections.Generic.List<System.Reflection.Assembly> { typeof(App).Assembly });

            ConfigureGlobalSettings();

            StartPage();
        }

        /// <summary>
        /// Chooses the first main page from the saved login, subscribes to the messages that swap
        /// the main page, then checks for a required update.
        /// </summary>
        private void StartPage()
        {
            PlatformHelper.CurrentPlatform = Device.RuntimePlatform.ToString();

            // The iOS version check is made only on iOS; on other platforms IsiOS7Version keeps
            // its current value.
            if (Device.RuntimePlatform == "iOS" && !DependencyService.Get<ICheckVersioniOS>().IsVersionMinoriOS8())
                ApplicationPropertiesProfessor.IsiOS7Version = true;
            // Other pages send these messages to replace the main page; the swap is posted to the
            // main thread because the sender may be on another thread.
            MessagingCenter.Subscribe<object>(this, "SetInstitucionalAplicacao", (sender) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    MainPage = new InstitucionalTabbedPage();
                });
            });
            MessagingCenter.Subscribe<object>(this, "SetSelecionarLogin", (sender) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    MainPage = new SelecionarLoginPage();
                });
            });
            
            // With both student and teacher logins kept, the user picks a profile again instead of
            // entering one automatically.
            if (ApplicationAlunoProperties.KeepConnectedAluno && ApplicationPropertiesProfessor.KeepConnected)
                MainPage = new SELLEZONavigationPage(new SelecionarLoginPage()) { BarTextColor = Xamarin.Forms.Color.White };
            else
            {
                // Branch order matters: Graduação is tested first and StrictoSensu second, because
                // the third branch takes any other non-Graduação origin as LatoSensu.
                if (ApplicationAlunoProperties.KeepConnectedAluno && !string.IsNullOrEmpty(ApplicationAlunoProperties.PasswordAluno) && !string.IsNullOrEmpty(ApplicationAlunoProperties.UserNameAluno) && (ApplicationAlunoProperties.OrigemLogin == Aluno.Application.Resources.ApplicationMessages.SELLEZOGraducacao || ApplicationAlunoProperties.Origem == Convert.ToInt32(OrigemEnum.Graduacao).ToString()))
                {
                    // Stores the origin code so later starts match Graduação by Origem alone.
                    ApplicationAlunoProperties.Origem = Convert.ToInt32(OrigemEnum.Graduacao).ToString();

                    MainPage = new AlunoTabbedPage();
                }
                else if (ApplicationAlunoProperties.KeepConnectedAluno && !string.IsNullOrEmpty(ApplicationAlunoProperties.PasswordAluno) && !string.IsNullOrEmpty(ApplicationAlunoProperties.UserNameAluno) && ApplicationAlunoProperties.Origem == Convert.ToInt32(OrigemEnum.StrictoSensu).ToString())
                {
                    MainPage = new AlunoStrictoSensuTabbedPage();
                }
                else if (ApplicationAlunoProperties.KeepConnectedAluno && !string.IsNullOrEmpty(ApplicationAlunoProperties.PasswordAluno) && !string.IsNullOrEmpty(ApplicationAlunoProperties.UserNameAluno) && ApplicationAlunoProperties.Origem != Convert.ToInt32(OrigemEnum.Graduacao).ToString())
                {
                    MainPage = new AlunoLatoSensuTabbedPage();
                }
                else if (ApplicationPropertiesProfessor.KeepConnected && !string.IsNullOrEmpty(ApplicationPropertiesProfessor.Password) && !string.IsNullOrEmpty(ApplicationPropertiesProfessor.UserName) && (!string.IsNullOrEmpty(ApplicationPropertiesProfessor.CodigoPessoa)))
                {
                    MainPage = new SELLEZO.SGAProfessor.Application.Page.ProfessorTabbedPage();
                }
                else
                {
                    MainPage = new InstitucionalTabbedPage();
                }
            }

            //verificando se existe uma atualização na aplicação
            Device.BeginInvokeOnMainThread(async () =>
            {
                // The check runs only when online. A non-empty notice replaces the main page with
                // an empty page, so whatever page was chosen above is left behind, and the alert
                // offers only "Atualizar".
                if (_connectivity.IsConnected)
                {
                    string avisoAtualizacao = await SELLEZOIocContainer.Current.Resolve<IInstitucionalServices>().ValidarVersaoGlobalDoAplicativoInstitucional();
                    if (!string.IsNullOrEmpty(avisoAtualizacao))
                    {
                        MainPage = new NavigationPage(new ContentPage());
                        await MainPage.DisplayAlert("Atenção", avisoAtualizacao, "Atualizar");
                    }
                }
            });

            ConfiguracaoAppProperties.Init();
        }

        public void ConfigureGlobalSettings()
        {
            ConfigurarResourceGlobal();

            ConfigurarTamanhoDoCircleImage();
        }

        private void ConfigurarResourceGlobal()
        {
            Resources = StyleApp.AplicarEstilo(Resources);
        }

        /*
         * O CircleImage, tipo de image que existe na aplicação, é onde reformulamos todas as fotos da aplicação e deixamos redonda
         * nesse tópico estamos configurando o tamanho da imagem, onde depende do tamanho da tela configuramos para ela ser maior ou menor
         * a imagem que essa configuração é usada é a da sagem de descrição do link do aluno.
         */
        private void ConfigurarTamanhoDoCircleImage()
        {
            // A screen height of 483 or less gives 60, larger gives 75; for example 480 gives 60
            // and 640 gives 75. ScreenSize must be set before setup runs, or its default height of
            // 0 gives 60.
            SELLEZO.SGAProfessor.Application.CustomControls.CircleImageCustom.CircleHeightRequest = (App.ScreenSize.Height <= 483 ? 60 : 75);
            SELLEZO.SGAProfessor.Application.CustomControls.CircleImageCustom.CircleWidthRequest = (App.ScreenSize.Height <= 483 ? 60 : 75);
        }



        /*
         *A Plataforma Xamarin ao usuário pressionar o botão hoje presente na tela do cel, interrompe todas as atividades da aplicação,
         *e com isso um dos eventos da aplicação que tem que haver um controle é onde o usuário quando retorna a aplicação, e clica em algum lugar,
         *o método OnResume é executado, e para tratar essa situação me inscrevo novamente nas mensagens da aplicação
         *que trocam a tela principal.
         */
        protected override void OnResume()
        {
            // Marks that the subscriptions were made again here, so the next OnSleep may remove
            // them.
            registered = true;

            // Same handlers as in StartPage, subscribed again because OnSleep removes them.
            MessagingCenter.Subscribe<object>(this, "SetInstitucionalAplicacao", (sender) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    MainPage = new InstitucionalTabbedPage();
                });
            });
            MessagingCenter.Subscribe<object>(this, "SetSelecionarLogin", (sender) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    MainPage = new SelecionarLoginPage();
                });
            });

            base.OnResume();

        }

        /*
         *A Plataforma Xamarin ao usuário pressionar o botão hoje presente na tela do cel, interrompe todas as atividades da aplicação,
         *e com isso um dos eventos da aplicação que tem que haver um controle é onde o usuário quando retorna a aplicação, e clica em algum lugar,
         *que intentificamos que não foi feito nada, o método OnResume, é executado, e para tratar essa situação, caso o usuário  retorne sem ter passado
         *por esse evento OnSleep, se faz a verificação para proceguir com o tratamento caso contrario a aplicação continue a executar o fluxo natura,
         *e por final, desabilitando todas as subscrições das mensages da aplicação.
         */
        protected override void OnSleep()
        {
            //atenção somente execute o OnSleep se caso o usuario retorne ao aplicativo que este passou pelo metodo OnResume
            if (!registered)
                return;

            // Reset so a second OnSleep without a resume in between skips the unsubscribe. Before
            // the first resume this flag is false, so the subscriptions made in StartPage are kept
            // through the first sleep.
            registered = false;

            MessagingCenter.Unsubscribe<object>(this, "SetInstitucionalAplicacao");
            MessagingCenter.Unsubscribe<object>(this, "SetSelecionarLogin");

            base.OnSleep();
        }

        #endregion [ Métodos ]
    }
}
