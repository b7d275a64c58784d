/*
 * Runs the student login screen. It loads the list of origins once and keeps the stored origin and
 * keyboard type in step with the selection. It signs in through the SAS login service for origin
 * 20, or through a token-based user lookup for other origins. On success it stores the student's
 * data in ApplicationAlunoProperties and replaces the app's main page with a tabbed page chosen by
 * origin; on failure it shows an alert and clears the stored login data. OnAppearing does the
 * first load and, when the user chose to stay connected and the device is online, logs in again
 * with the saved credentials.
 */
using Newtonsoft.Json;
using SELLEZO.Framework;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Core.ViewModels.Login;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Model.Interfaces;
using SELLEZO.Framework.Mobile.Service.Interface;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.ValsaZo.Aluno.Application.Extensions;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Services.Exceptions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Login
{
    public class LoginAlunoViewModel : SELLEZOLoginViewModel, ILoginAlunoViewModel
    {
        /// <summary>
        /// Set only when the first appearance does not try an automatic login, so later OnAppearing
        /// calls skip loading; after an auto-login attempt it stays false and the next appearance
        /// repeats the whole sequence.
        /// </summary>
        private bool _isLoaded = false;
        
        private string _version;
        public string Version
        {
            get { return _version; }
            set
            {
                // The stored text carries a prefix, so assigning "X" makes the getter return
                // "Version=X", not the raw value.
                _version = $"Version={value}";
                RaisedPropertyChanged(() => Version);
            }
        }

        private OrigemDTO _origemSelecionada;
        public OrigemDTO OrigemSelecionada
        {
            get { return _origemSelecionada; }
            set
            {
                _origemSelecionada = value;
                // A null selection only updates the field; the stored origin and keyboard type
                // keep their previous values.
                if (value != null)
                {
                    // Order matters: DefinirPropriedadeOrigem writes the origin code that
                    // SelecionarTeclado then receives as text.
                    DefinirPropriedadeOrigem(value);
                    SelecionarTeclado(ApplicationAlunoProperties.Origem);
                }
                RaisedPropertyChanged(() => OrigemSelecionada);
            }
        }

        /// <summary>
        /// Plain list copy of the fetched origins, filled together with ListaDeOrigem in
        /// CarregarOrigens.
        /// </summary>
        private List<OrigemDTO> origens;

        private ObservableCollection<OrigemDTO> _listaDeOrigem;
        public ObservableCollection<OrigemDTO> ListaDeOrigem
        {
            get { return _listaDeOrigem; }
            set
            {
                _listaDeOrigem = value;
                RaisedPropertyChanged(() => ListaDeOrigem);
            }
        }

        private IValidarToken _validarToken;
        private ISMCConnectivity _connectivity;
        private IInformacoesUsuarioService _informacaoUsuarioService;
        private IComunicacaoService _comunicacaoService;
        private IAlunoStrictoSensuService _strictoSensuService;
        private bool _isBusy;

        public LoginAlunoViewModel(ISMCNavigationService navigation,
            IInformacoesUsuarioService informacaoUsuarioService,
            IValidarToken validarTokenAluno,
            ISMCConnectivity connectivity,
            IAlunoStrictoSensuService strictoSensuService,
            IComunicacaoService comunicacaoService) : base(navigation)
        {
            _informacaoUsuarioService = informacaoUsuarioService;
            _connectivity = connectivity;
            _validarToken = validarTokenAluno;
            _comunicacaoService = comunicacaoService;
            _strictoSensuService = strictoSensuService;

            // The screen starts busy until OnAppearing finishes; stored login data is wiped here
            // unless stay-connected is set, so saved credentials only survive for the automatic
            // login.
            IsBusy = true;
            ApagarAplicationProperties();
        }

        private void ApagarAplicationProperties()
        {
            if (!ApplicationAlunoProperties.KeepConnectedAluno)
            {
                ApplicationAlunoProperties.ClearPropertiesInvalidLoginAluno();
            }
        }

        private string _matricula = string.Empty;
        public string Matricula
        {
            get { return _matricula; }
            set
            {
                _matricula = value;
                RaisedPropertyChanged(() => Matricula);
                RaisedPropertyChanged(() => HabilitarBotaoLogin);
            }
        }

        public override bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisedPropertyChanged(() => IsBusy);
            }
        }

        /// <summary>
        /// The discipline cache is cleared on every appearance, but loading origins and the login
        /// decision happen only while _isLoaded is false.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            DisciplinaListViewModelBase.LimparDisciplinas();

            if (!_isLoaded)
            {
                Password = string.Empty;
                LabelTextLogin = ApplicationMessages.SELLEZOEfetuandoLogin;
                await CarregarOrigens();
                // Automatic login needs both a connection and the stay-connected flag; it reuses
                // the saved user name and password and shows the toggle as on.
                if (_connectivity.IsConnected && ApplicationAlunoProperties.KeepConnectedAluno)
                {
                    IsBusy = true;
                    IsToggled = true;
                    await Autenticacao(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno);
                }
                else
                {
                    // Without automatic login every stored property is cleared and the screen is
                    // marked loaded, so later appearances only reset the disciplines.
                    ApplicationAlunoProperties.ClearAllProperties();
                    _isLoaded = true;
                    IsBusy = false;
                }
            }
        }

        private async Task CarregarOrigens()
        {
            try
            {
                // A non-empty list returns at once; a null or empty one triggers a new fetch, so a
                // fetch that failed earlier is tried again.
                if (ListaDeOrigem != null && ListaDeOrigem.Any())
                {
                    return;
                }
                IsBusy = true;
                LabelTextLogin = "Aguarde...";
                // The bound collection is replaced with an empty one before the service call, then
                // filled from the fetched list.
                ListaDeOrigem = new ObservableCollection<OrigemDTO>();
                origens = new List<OrigemDTO>();
                origens.AddRange(await _informacaoUsuarioService.BuscarListaDeOrigem());
                ListaDeOrigem.AddRange(origens);
            }
            catch
            {
                // Any fetch error is dropped here, leaving ListaDeOrigem empty; finally clears the
                // busy flag either way.
                IsBusy = false;
            }
            finally
            {
                IsBusy = false;
            }
        }

        public async override Task BeginLoginProccess()
        {
            try
            {
                // Offline, the user gets a network warning and no login is attempted.
                if (!_connectivity.IsConnected)
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    IsBusy = false;
                    return;
                }
                IsBusy = true;
                // The toggle is saved before authenticating, so the constructor and OnAppearing
                // read it on the next start.
                ApplicationAlunoProperties.KeepConnectedAluno = IsToggled;
                LabelTextLogin = ApplicationMessages.SELLEZOEfetuandoLogin;
                await Autenticacao(Matricula, Password);
            }
            catch
            {
                // Any exception that escapes Autenticacao ends with the generic login-error alert
                // and cleared login data.
                await LimpaConfiguracaoDoUsuario();
            }
        }

        public static async Task<bool> AuthenticationFromPush()
        {
            try
            {
                return true;
            }
            catch (Exception)
            {
                return await Task.FromResult(false);
            }
        }

        /// <summary>
        /// Shared by manual and automatic login. A null user, or one without NomeAluno, counts as
        /// invalid; otherwise CodigoPessoa and NomeAluno are stored before AutenticacaoValida
        /// switches pages. Exceptions other than the two caught here reach the caller.
        /// </summary>
        private async Task Autenticacao(string userName, string password)
        {
            try
            {
                IsBusy = true;
                _usuario = await AutenticarAluno(userName, password);
                if (_usuario == null || string.IsNullOrEmpty(_usuario.NomeAluno))
                {
                    await AutenticacaoInvalida();
                    return;
                }
                ApplicationAlunoProperties.CodigoPessoa = _usuario.CodigoPessoa.ToString();
                ApplicationAlunoProperties.NomeAluno = _usuario.NomeAluno;
                await AutenticacaoValida();
            }
            catch (UsuarioInvalidoException)
            {
                await AutenticacaoInvalida();
            }
            catch (AlunoServiceErrorException aluEx)
            {
                IsBusy = false;
                Password = string.Empty;
                ApplicationAlunoProperties.ClearPropertiesInvalidLoginAluno();
                // The plus sign is literal text: Matricula "123" yields "123 + <current date and
                // time> / <service message>" for the analytics event.
                var mensagemDeErro = $"{Matricula} + {DateTime.Now.ToString()} / {aluEx.Message}";
                DependencyService.Get<ISMCGoogleAnalytics>().TrackApplicationEventErrorAluno(mensagemDeErro);
                await Message.Show(this["SELLEZOAviso"], aluEx.Message, this["SMCOK"]);
            }
        }

        /// <summary>
        /// Origin 20 signs in through SAS and then looks up the student by the SAS sequence; every
        /// other origin renews a token from user name, password and origin and asks the information
        /// service for the user. On any exception busy is cleared and the exception is thrown again
        /// for Autenticacao.
        /// </summary>
        private async Task<Usuario> AutenticarAluno(string userName, string password)
        {
            try
            {
                if (ApplicationAlunoProperties.Origem == 20.ToString()) 
                {
                    var usuario = await AutenticaUsuario(userName, password);

                    // Must run after AutenticaUsuario, which sets SeqSaSLogin from the decrypted
                    // token.
                    var aluno = await _strictoSensuService.BuscarUsuarioAlunoPeloSeqSAS(GerarTokenHelper.Token, ApplicationAlunoProperties.SeqSaSLogin);

                    // A null lookup result leaves CodigoPessoa at 0 instead of failing the login.
                    usuario.CodigoPessoa = aluno?.CodPessoa ?? 0;

                    return usuario;
                }

                return await _informacaoUsuarioService.RecuperarInformacoesUsuario(TokenHelper.Renew(userName, password, ApplicationAlunoProperties.Origem));

            }
            catch (Exception ex)
            {
                IsBusy = false;
                throw ex;
            }
        }

        private async Task AutenticacaoValida()
        {
            try
            {
                IsBusy = true;
                LabelTextLogin = ApplicationMessages.SELLEZOEfetuandoLogin;

                // During automatic login Matricula is still empty, so the credentials saved
                // earlier are kept unchanged.
                if (!string.IsNullOrEmpty(Matricula) && !string.IsNullOrEmpty(Password))
                {
                    ApplicationAlunoProperties.UserNameAluno = Matricula;
                    ApplicationAlunoProperties.PasswordAluno = Password;
                }

                // The form fields are emptied before navigation, which also makes
                // HabilitarBotaoLogin false.
                Matricula = string.Empty;
                Password = string.Empty;

                // Origin "1" opens the Graduacao tabs, "20" the StrictoSensu tabs, and any other
                // origin, including "5", the LatoSensu tabs after ExibirAvisoEAD.
                if (ApplicationAlunoProperties.Origem == 1.ToString())
                {
                    TipoAplicacaoHelper.AplicacaoLogada = SGAProfessor.Core.Enumerators.TipoAplicacao.Graduacao;
                    Xamarin.Forms.Application.Current.MainPage = new AlunoTabbedPage();
                }
                else if(ApplicationAlunoProperties.Origem == 20.ToString())
                {
                    TipoAplicacaoHelper.AplicacaoLogada = SGAProfessor.Core.Enumerators.TipoAplicacao.StrictoSensu;
                    
                    Xamarin.Forms.Application.Current.MainPage = new AlunoStrictoSensuTabbedPage();
                }
                else
                {
                    await ExibirAvisoEAD();

                    TipoAplicacaoHelper.AplicacaoLogada = SGAProfessor.Core.Enumerators.TipoAplicacao.LatoSensu;

                    Xamarin.Forms.Application.Current.MainPage = new AlunoLatoSensuTabbedPage();
                }

                await Task.FromResult(0);
            }
            catch (Exception ex)
            {
                // A failure while switching pages first shows the generic login error and clears
                // stored login data, then shows the exception's own message.
                await AutenticacaoInvalida();
                await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task ExibirAvisoEAD()
        {
            // Only origin "5" shows this notice; other origins pass straight through.
            if (ApplicationAlunoProperties.Origem == 5.ToString())
            {
                await Message.Show("Aluno EAD", "Acesse o Ambiente Virtual de Aprendizagem (AVA) para consultar suas notas parciais.", "OK");
            }
        }

        private async Task AutenticacaoInvalida()
        {
            await LimpaConfiguracaoDoUsuario();
        }

        /// <summary>
        /// Last user returned by AutenticarAluno; Autenticacao treats null or a missing NomeAluno
        /// as a failed login.
        /// </summary>
        private Usuario _usuario;


        /// <summary>
        /// Exibe o alerta e apaga os dados da aplicação, retornanndo irá para o tela de login
        /// </summary>
        private async Task LimpaConfiguracaoDoUsuario()
        {
            try
            {
                // Busy is cleared before the alert is awaited; any exception from the alert or the
                // clearing is ignored.
                IsBusy = false;

                await Message.Show(this["SELLEZOAviso"], this["SELLEZOErroLogin"], this["SMCOK"]);

                ApplicationAlunoProperties.ClearPropertiesInvalidLoginAluno();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a SAS model from the IoC container with a fixed application name, host and person
        /// type "P", login type 2 unless given, and the professor token, then runs the SAS login.
        /// The returned token and the credentials are stored whatever the stay-connected toggle
        /// says. The token is decrypted to read Seq into SeqSaSLogin and Login into NomeAluno. The
        /// returned Usuario carries only NomeAluno; CodigoPessoa is filled by the caller.
        /// </summary>
        private async Task<Usuario> AutenticaUsuario(string userName, string password, int tipoLogin = 2)
        {
            var authenticationServiceSAS = SELLEZOIocContainer.Current.Create<ISMCAuthenticationServiceSAS>();
            var modelSas = SELLEZOIocContainer.Current.Create<ISMCSASAuthenticationModel>();
            modelSas.Application = "SGA.Aluno";
            modelSas.UserName = userName;
            modelSas.Password = password;
            modelSas.UrlHost = "https://web.sistemas.example/";
            modelSas.TipoLogin = tipoLogin;
            modelSas.TipoPessoa = "P";
            modelSas.Token = ApplicationPropertiesProfessor.Token;

            var _tokenAluno = await authenticationServiceSAS.SASLoginProcedure(modelSas);

            ApplicationAlunoProperties.UserNameAluno = userName;
            ApplicationAlunoProperties.PasswordAluno = password;

            ApplicationAlunoProperties.TokenAluno = _tokenAluno;

            var usuario = new Usuario();
            var token = SELLEZOSecTokenHelper.DecryptToken(ApplicationAlunoProperties.TokenAluno);
            ApplicationAlunoProperties.SeqSaSLogin = token.Seq;
            ApplicationAlunoProperties.TokenAluno = _tokenAluno;
            usuario.NomeAluno = token.Login;

            return usuario;
        }

        private static void DefinirPropriedadeOrigem(OrigemDTO value)
        {
            // Stores the code as decimal text, so CodOrigem 20 becomes "20", the form the string
            // comparisons elsewhere expect.
            ApplicationAlunoProperties.Origem = value.CodOrigem.ToString();
        }

        private void SelecionarTeclado(string origemString)
        {
            // Origin 20 gets an e-mail keyboard and every other origin a numeric one;
            // Convert.ToInt32 turns a null string into 0, giving numeric, and throws on
            // non-numeric text.
            if (Convert.ToInt32(origemString) == 20)
            {
                KeyboardType = Keyboard.Email;
            }
            else
            {
                KeyboardType = Keyboard.Numeric;
            }
        }

        public bool HabilitarBotaoLogin
        {
            get
            {
                // Needs text in both fields; both start as empty strings and the getter expects
                // neither to be null.
                return Matricula.Length > 0 && Password.Length > 0;
            }
        }

        private string _password = string.Empty;
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisedPropertyChanged(() => Password);
                RaisedPropertyChanged(() => HabilitarBotaoLogin);
            }
        }

        /// <summary>
        /// Numeric by default, matching the keyboard used for origins other than 20.
        /// </summary>
        private Keyboard _keyboardType = Keyboard.Numeric;
        public Keyboard KeyboardType
        {
            get { return _keyboardType; }
            set
            {
                _keyboardType = value;
                RaisedPropertyChanged(() => KeyboardType);
            }
        }

        private string _labelTextLogin;
        /// <summary>
        /// Status text for the login view: "Aguarde..." while origins load, and the
        /// login-in-progress message while authenticating.
        /// </summary>
        public string LabelTextLogin
        {
            get { return _labelTextLogin; }
            set
            {
                _labelTextLogin = value;
                RaisedPropertyChanged(() => LabelTextLogin);
            }
        }
    }
}
