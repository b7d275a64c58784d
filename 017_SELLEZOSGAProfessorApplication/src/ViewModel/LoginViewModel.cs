/*
 * Runs the login screen. As it appears, it opens the local professor database. If keep-connected
 * is on and a person code is stored, it logs in again with the stored credentials when online, or
 * goes straight to ProfessorTabbedPage when offline. A manual login encrypts the typed user name
 * and password and hands them to AutenticacaoSAS: online it asks for a token, and offline it is
 * reached only when the pair matches the stored encrypted pair. A valid token flows into
 * AutenticacaoValida, which resets the stored profile on a user change, loads master data once and
 * replaces MainPage. The failure paths run through LimpaConfiguracaoDoUsuario, which brings the
 * form back.
 */
using System;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Core.ViewModels.Login;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Service.Interface;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Application.IoC;
using SELLEZO.SGAProfessor.Application.MasterData;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Application.Resource;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Core;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.Factory;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;
using SELLEZO.SGAProfessor.Application.Helpers;

namespace SELLEZO.SGAProfessor.Application.ViewModel
{
    public class LoginViewModel : SELLEZOLoginViewModel
    {
        #region [ DataBase ]

        private readonly ISMCAuthenticationServiceSAS _authenticateSAS;

        /// <summary>
        /// Resolved from the container on each read rather than held in a field.
        /// </summary>
        public IProfessorRepository ProfessorRepository
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<IProfessorRepository>();
            }
        }

        private readonly IUsuarioAppService _appService;

        private readonly ISMCConnectivity _connectivity;

        private readonly IProfessorAcademicoService _turmaService;

        #endregion

        #region [ Field ]

        private string _version;

        private string _username;

        private string _password;

        private bool _isEnabledBotaoConectar;

        private string _labelTextLogin = "Efetuando login...";

        #endregion [ Field ]

        #region [ Getter & Setter ]

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
                // Re-evaluates the connect button before notifying, so clearing either credential
                // disables it.
                HabilitarBotaoConectar();
                RaisedPropertyChanged(() => Username);
            }
        }

        public string Version
        {
            get { return _version; }
            set
            {
                // The stored text carries a prefix: setting "1.2" makes Version read
                // "Version=1.2".
                _version = "Version=" + value;
                RaisedPropertyChanged(() => Version);
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                HabilitarBotaoConectar();
                RaisedPropertyChanged(() => Password);
            }
        }

        /// <summary>
        /// Resolved from the services container on each access.
        /// </summary>
        public ISMCGoogleAnalytics Analytics
        {
            get
            {
                return ServicesModule.Container.Resolve<ISMCGoogleAnalytics>();
            }
        }

        #endregion [ Getter & Setter ]

        public override string ImageHeader
        {
            get
            {
                return "img_logo_sga.png";
            }
        }

        public override string ImageFooter
        {
            get
            {
                return "img_logo_gti.png";
            }
        }

        public string LabelTextLogin
        {
            get
            {
                return _labelTextLogin;
            }
            set
            {
                _labelTextLogin = value;
                RaisedPropertyChanged(() => LabelTextLogin);
            }
        }

        /// <summary>
        /// Set by HabilitarBotaoConectar whenever Username or Password changes.
        /// </summary>
        public bool IsEnabledBotaoConectar
        {
            get
            {
                return _isEnabledBotaoConectar;
            }
            set
            {
                _isEnabledBotaoConectar = value;
                RaisedPropertyChanged(() => IsEnabledBotaoConectar);
            }
        }

        #region [ Construtores ]

        public LoginViewModel(ISMCNavigationService navigation, ISMCAuthenticationServiceSAS authenticateSAS, ISMCConnectivity connectivity, IUsuarioAppService appService, IProfessorAcademicoService turmaService)
          : base(navigation)
        {
            // Starts with the form hidden and not busy; OnAppearing shows it once the database has
            // been created.
            IsBusy = false;

            IsVisible = false;

            _appService = appService;

            _authenticateSAS = authenticateSAS;

            _connectivity = connectivity;

            _turmaService = turmaService;

            // Marks the session with the Aluno application type until AutenticacaoSAS receives a
            // token and switches it to Professor.
            TipoAplicacaoHelper.AplicacaoLogada = TipoAplicacao.Aluno;
        }

        #endregion [ Construtores ]


        /// <summary>
        /// The database is created before any stored property is checked or any login starts. An
        /// exception anywhere here is logged and the form is shown again.
        /// </summary>
        public async override void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                await ProfessorDatabaseFactory.Create();
                
                IsVisible = true;

                IsBusy = false;

                // Auto-login needs all three: a network, KeepConnected and a non-empty
                // CodigoPessoa. The stored credentials are already encrypted, so they go to
                // AutenticacaoSAS unchanged.
                if (_connectivity.IsConnected && ApplicationPropertiesProfessor.KeepConnected && !String.IsNullOrEmpty(ApplicationPropertiesProfessor.CodigoPessoa))
                {
                    IsVisible = false;

                    IsBusy = true;

                    // IsToggled is set so that GravarPropriedadesUsuario writes KeepConnected back
                    // as true after this login.
                    IsToggled = true;

                    await AutenticacaoSAS(ApplicationPropertiesProfessor.UserName, ApplicationPropertiesProfessor.Password);
                }
                else if (!_connectivity.IsConnected && ApplicationPropertiesProfessor.KeepConnected && !String.IsNullOrEmpty(ApplicationPropertiesProfessor.CodigoPessoa))
                {
                    // Offline with a remembered session, the tabbed page is shown without
                    // contacting the server or touching the token.
                    Xamarin.Forms.Application.Current.MainPage = new ProfessorTabbedPage();
                }
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("OnAppearing" + ex.Message);

                IsVisible = true;

                IsBusy = false;
                
            }
        }

        #region [ Método ]

        /// <summary>
        /// Enables the button only when both fields are non-empty; for example "ana" with an empty
        /// password leaves it disabled.
        /// </summary>
        private void HabilitarBotaoConectar()
        {
            if (!String.IsNullOrEmpty(Username) && !String.IsNullOrEmpty(Password))
            {
                IsEnabledBotaoConectar = true;
            }
            else
            {
                IsEnabledBotaoConectar = false;
            }
        }

        /// <summary>
        /// Re-authenticates with the stored encrypted credentials, resolving the user service from
        /// the application container because it is static. It only reports whether a non-empty
        /// token came back. On an exception it shows the error, puts LoginPage back as MainPage and
        /// returns false.
        /// </summary>
        public static async Task<Boolean> AuthenticationFromPush()
        {
            try
            {
                String token = await SELLEZO.SGAProfessor.Application.IoC.ApplicationModule.Container.Resolve<IUsuarioAppService>().AutenticaUsuario(ApplicationPropertiesProfessor.UserName, ApplicationPropertiesProfessor.Password);

                if (token != null && !String.IsNullOrEmpty(token)) return await Task.FromResult(true); else return await Task.FromResult(false);
            }
            catch (Exception ex)
            {
                await DependencyService.Get<IOutboundMessage>().Show(Resources.SELLEZOAviso, ex.Message, Resources.SMCOK);

                Xamarin.Forms.Application.Current.MainPage = new LoginPage();

                return false;
            }
        }

        /// <summary>
        /// Hides the form, then encrypts both fields with EncryptForURL so they can be compared
        /// with, and stored as, the encrypted values kept in ApplicationPropertiesProfessor.
        /// </summary>
        public override async Task BeginLoginProccess()
        {
            try
            {
                IsVisible = false;

                var userName = SMCPCLCryto.EncryptForURL(Username);
                var password = SMCPCLCryto.EncryptForURL(Password);

                if (_connectivity.IsConnected)
                {
                    await AutenticacaoSAS(userName, password);
                }
                else
                {
                    // Offline, the typed pair must equal the stored encrypted pair exactly; a
                    // match reaches AutenticacaoSAS, whose offline branch opens the tabbed page.
                    if (ApplicationPropertiesProfessor.UserName == userName && ApplicationPropertiesProfessor.Password == password)
                    {
                        await AutenticacaoSAS(userName, password);
                    }
                    else
                    {
                        await AutenticacaoOfflineInvalida();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure resets the form state and shows the generic login error.
                Analytics.TrackApplicationException("BeginLoginProccess" + ex.Message);

                LimpaConfiguracaoDoUsuario();

                await Message.Show(this["SELLEZOAviso"], this["SELLEZOErroLogin"], this["SMCOK"]);
            }
        }

        /// <summary>
        /// Online, it requests a token and routes to AutenticacaoValida or AutenticacaoInvalida.
        /// Offline, it saves the keep-connected choice and opens the tabbed page directly.
        /// </summary>
        private async Task AutenticacaoSAS(String userName, String password)
        {
            try
            {
                if (_connectivity.IsConnected)
                {
                    // The token is cleared before the request, so a failed attempt cannot leave
                    // the previous session's token in place.
                    ApplicationPropertiesProfessor.Token = string.Empty;

                    String token = await _appService.AutenticaUsuario(userName, password);

                    // A null or empty token counts as rejected credentials.
                    if (String.IsNullOrEmpty(token))
                    {
                        await AutenticacaoInvalida();

                        await Message.Show(this["SELLEZOAviso"], this["SELLEZOErroLogin"], this["SMCOK"]);
                    }
                    else
                    {
                        ApplicationPropertiesProfessor.Token = token;

                        // Replaces the Aluno type set in the constructor.
                        TipoAplicacaoHelper.AplicacaoLogada = TipoAplicacao.Professor;

                        await AutenticacaoValida(userName, password);
                    }
                        

                }
                else
                {
                    GravarPropriedadesUsuario();

                    Xamarin.Forms.Application.Current.MainPage = new ProfessorTabbedPage();
                }
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("BeginLoginProccess" + ex.Message);

                await AutenticacaoInvalida();
            }
        }

        /// <summary>
        /// Runs after a token is accepted. It stores the encrypted credentials, loads master data
        /// and, after a one-second pause, replaces MainPage with ProfessorTabbedPage.
        /// ServiceException messages are passed to ValidarMensagemEnvidaPeloServidor; other
        /// exceptions show a generic error.
        /// </summary>
        private async Task AutenticacaoValida(String userName, String password)
        {
            try
            {
                // Stored data is wiped only when the user name differs. A new
                // password for the same user keeps the previous profile and master-data flag.
                if (ApplicationPropertiesProfessor.UserName != userName)
                {
                    ApplicationPropertiesProfessor.UserName = string.Empty;

                    ApplicationPropertiesProfessor.Password = string.Empty;

                    ApplicationPropertiesProfessor.CodigoPessoa = string.Empty;

                    ApplicationPropertiesProfessor.CodigoProfessor = string.Empty;

                    ApplicationPropertiesProfessor.NumeroMatricula = string.Empty;

                    ApplicationPropertiesProfessor.KeepConnected = false;

                    ApplicationPropertiesProfessor.DadosMestreFinalizado = false;
                }

                ApplicationPropertiesProfessor.UserName = userName;

                ApplicationPropertiesProfessor.Password = password;

                // Shown while master data loads.
                LabelTextLogin = this["SELLEZOAtualizandoInformacoes"];

                // For one fixed user name and password pair, master data is loaded and marked
                // finished, without saving the keep-connected choice or looking up the professor.
                // Username is the plain bound property, while password is the encrypted parameter,
                // so the literal is encrypted the same way before comparing.
                if (Username == "<TEST_USERNAME>" && password == SMCPCLCryto.EncryptForURL("<TEST_PASSWORD>"))
                {
                    await RecuperaDadosMestre();

                    ApplicationPropertiesProfessor.DadosMestreFinalizado = true;

                    // Clearing the fields also disables the connect button through the property
                    // setters.
                    Username = string.Empty;

                    Password = string.Empty;
                }
                else
                {
                    await RecuperaDadosMestre();

                    Username = string.Empty;

                    Password = string.Empty;

                    GravarPropriedadesUsuario();

                    // Looks up the professor by the stored CodigoProfessor; when none is found,
                    // the label keeps the updating text.
                    ProfessorViewModel professor = await ProfessorRepository.RecuperaProfessor<ProfessorViewModel>(ApplicationPropertiesProfessor.CodigoProfessor);

                    if (professor != null)
                    {
                        LabelTextLogin = "Bem vindo ao SGA " + professor.Nome;
                    }
                }

                // Keeps the label on screen for one second before the page is replaced.
                await Task.Delay(1000);

                Xamarin.Forms.Application.Current.MainPage = new ProfessorTabbedPage();

            }
            catch (ServiceException ex)
            {
                await AutenticacaoInvalida();

                ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, ex.Message);

            }
            catch (Exception ex)
            {
                // After a non-service exception, the same fixed pair still reaches the tabbed page
                // with master data marked finished; Username is compared as it stands when the
                // exception is caught.
                if (Username == "<TEST_USERNAME>" && password == SMCPCLCryto.EncryptForURL("<TEST_PASSWORD>"))
                {
                    ApplicationPropertiesProfessor.DadosMestreFinalizado = true;

                    Xamarin.Forms.Application.Current.MainPage = new ProfessorTabbedPage();

                    await Task.FromResult(0);
                }
                else
                {
                    await AutenticacaoInvalida();

                    Analytics.TrackApplicationException("BeginLoginProccess" + ex.Message);

                    await Message.Show(this["SELLEZOAviso"], this["SELLEZOErroAoEfetuarLogin"], this["SMCOK"]);
                }
            }
        }

        /// <summary>
        /// Persists the keep-connected switch from IsToggled, which OnAppearing sets to true during
        /// auto-login.
        /// </summary>
        private void GravarPropriedadesUsuario()
        {
            ApplicationPropertiesProfessor.KeepConnected = IsToggled;
        }

        /// <summary>
        /// Processes master data only while DadosMestreFinalizado is false. The engine gets the
        /// current token and the stored user name decrypted back to plain text.
        /// </summary>
        public async Task RecuperaDadosMestre()
        {
            if (!ApplicationPropertiesProfessor.DadosMestreFinalizado)
            {
                IEngineMasterData engineMasterData = SELLEZOIocContainer.Current.Create<IEngineMasterData>();

                await engineMasterData.ProcessaDadosMestre(ApplicationPropertiesProfessor.Token, SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.UserName));
            }
        }
        #endregion [ Método ]

        /// <summary>
        /// Resets state without a message; callers show their own message where one is needed.
        /// </summary>
        private async Task AutenticacaoInvalida()
        {
            LimpaConfiguracaoDoUsuario();

            await Task.FromResult(0);
        }

        /// <summary>
        /// Offline variant that also tells the user the login failed.
        /// </summary>
        private async Task AutenticacaoOfflineInvalida()
        {
            LimpaConfiguracaoDoUsuario();

            await Message.Show(this["SELLEZOAviso"], this["SELLEZOErroLogin"], this["SMCOK"]);
        }

        /// <summary>
        /// Shows the form again and clears the typed password. Stored credentials and token are
        /// wiped only when no CodigoProfessor is saved, so a user with a stored professor code
        /// keeps the encrypted pair that offline login compares against.
        /// </summary>
        private void LimpaConfiguracaoDoUsuario()
        {
            IsVisible = true;

            IsBusy = false;

            Password = string.Empty;

            if (String.IsNullOrEmpty(ApplicationPropertiesProfessor.CodigoProfessor))
            {
                ApplicationPropertiesProfessor.UserName = string.Empty;

                ApplicationPropertiesProfessor.Token = string.Empty;

                ApplicationPropertiesProfessor.Password = string.Empty;

                ApplicationPropertiesProfessor.NumeroMatricula = string.Empty;

                Password = string.Empty;
            }
        }
    }
}
