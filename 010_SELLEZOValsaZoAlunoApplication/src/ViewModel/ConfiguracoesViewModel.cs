/*
 * Backs the settings screen. BeforeBinding first restores the stored keep-connected and
 * notification preferences from ApplicationAlunoProperties. It then renews the student token and
 * fetches the name, enrolment number and photo through IInformacoesUsuarioService. Changing
 * ReceberNotificacoes sends the choice to NotificationHelper straight away, but
 * PermanecerConectado is only written back when the page disappears. The Wi-Fi item and the
 * visibility flags are read from ConfiguracaoAppProperties on every access.
 * RecarregarInformacoesUsuario fills the same bound properties from TableDictionaryHelper's cached
 * entries, with no network call.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.Model;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class ConfiguracoesViewModel : SELLEZOBaseServiceViewModel, IConfiguracoesViewModel
    {
        #region [ Declarações ]

        #region [ Serviços ]
        /// <summary>
        /// Used only by BuscarInformacoesDoUsuario, which fetches the student's profile with the
        /// freshly renewed token.
        /// </summary>
        IInformacoesUsuarioService _usuarioService;
        #endregion

        #region [ Propriedades ]
        private UsuarioViewModel _usuarioViewModel;
        private ImageSource _fotoAlunoSource;
        private bool _receberNotificacoes;
        private bool _permanecerConectado;
        private ISMCConnectivity _connectivity;
        private ICommand _urlWiFiCommand;
        private ICommand _detalhesDispositivoCommand;

        public ItemConfiguracao ItemConfiguracaoWiFI
        {
            get
            {
                // Looked up on every read rather than cached, so the binding sees the current
                // configuration item each time.
                return ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi);
            }
        }
        #endregion

        #region [ Commands ]

        public ICommand UrlWiFiCommand
        {
            get
            {
                // Built on first read and cached, so every binding gets the same command instance.
                return _urlWiFiCommand ??
                    (_urlWiFiCommand = new Command(() =>
                    {
                        OpenUrlWiFi();
                    }));
            }
        }

        public ICommand DetalhesDispositivoCommand
        {
            get
            {
                return _detalhesDispositivoCommand ??
                    (_detalhesDispositivoCommand = new Command(async () =>
                    {
                        await DetalhesDoDispositivo();
                    }));
            }
        }

        #endregion

        #endregion

        #region [ Propriedades ]

        #region [ Informações do Usuário ]

        public UsuarioViewModel UsuarioViewModel
        {
            get { return _usuarioViewModel; }
            set
            {
                _usuarioViewModel = value;
                RaisedPropertyChanged(() => UsuarioViewModel);
            }
        }

        public ImageSource FotoAlunoSource
        {
            get { return _fotoAlunoSource; }
            set
            {
                _fotoAlunoSource = value;
                RaisedPropertyChanged(() => FotoAlunoSource);
            }
        }

        #endregion

        /// <summary>
        /// Notificações
        /// </summary>
        public bool ReceberNotificacoes
        {
            get
            {
                return _receberNotificacoes;
            }
            set
            {
                _receberNotificacoes = value;
                RaisedPropertyChanged(() => ReceberNotificacoes);
                // Runs on every assignment, including the one in BeforeBinding, so restoring the
                // stored preference also sends it to NotificationHelper again.
                EnableNotificationService(value);
            }
        }

        public bool ControleNotificacoesVisivel
        {
            get
            {
                // Always true in the Aluno application. In any other logged application it follows
                // the IsVisible flag of the NotificacoesPos configuration item.
                return TipoAplicacaoHelper.AplicacaoLogada == TipoAplicacao.Aluno
                        || ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.NotificacoesPos).IsVisible;
            }
        }

        /// <summary>
        /// manter conectado
        /// </summary>
        public bool PermanecerConectado
        {
            get
            {
                return _permanecerConectado;
            }
            set
            {
                _permanecerConectado = value;
                // Only raises the change notification; OnDisappearing copies the value to
                // ApplicationAlunoProperties.
                RaisedPropertyChanged(() => PermanecerConectado);
            }
        }

        public bool ExibirConfiguracaoWiFi
        {
            get
            {
                return ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).IsVisible;
            }
        }
        #endregion

        #region [ Construtores ]
        /// <summary>
        /// Construtor da viewmodel de configurações
        /// </summary>
        /// <param name="navigationService"></param>
        /// <param name="usuarioService"></param>
        public ConfiguracoesViewModel(
            ISMCNavigationService navigationService,
            IInformacoesUsuarioService usuarioService,
            ISMCConnectivity connectivity
        ) : base(navigationService)
        {
            _usuarioService = usuarioService;
            _connectivity = connectivity;
        }
        #endregion

        #region [ Métodos ]
        public async Task DetalhesDoDispositivo()
        {
            await Navigation.PushAsync<IDeviceDetailPage, IDeviceDetailViewModel>();
        }

        public void OpenUrlWiFi()
        {
            // The Uri constructor throws when the configured Url is null or not a valid absolute
            // URI, and nothing in this method catches it.
            Xamarin.Forms.Device.OpenUri(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).Url));
        }

        private async void EnableNotificationService(bool isActive)
        {
            // Passes ReceberNotificacoes, which the setter has just given the same value as
            // isActive.
            await NotificationHelper.AtualizaNotificacoes(ReceberNotificacoes).ConfigureAwait(false);
        }

        private async Task BuscarInformacoesDoUsuario()
        {
            // These early returns happen before the try block, so a load already in progress keeps
            // its own IsBusy handling, and its finally clears the flag.
            if (IsBusy)
                return;

            if (!_connectivity.IsConnected)
            {
                await base.Message.Show(base["SELLEZOAviso"], base["SELLEZORedeIndisponivel"], base["SMCOK"]);
                return;
            }

            try
            {
                IsBusy = true;
                var origem = ApplicationAlunoProperties.Origem;
                // Renews the token before every fetch and stores it back in TokenAluno. When
                // Origem is "20", SeqVinculo is sent in place of the user name.
                ApplicationAlunoProperties.TokenAluno = TokenHelper.Renew(origem == "20" ? ApplicationAlunoProperties.SeqVinculo : ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
                var usuario = await _usuarioService.BuscarInformacoesDoAluno(ApplicationAlunoProperties.TokenAluno);
                // A null or malformed FotoAluno throws here, before UsuarioViewModel is replaced,
                // and the general catch shows the error text instead.
                byte[] byteImage = Convert.FromBase64String(usuario.FotoAluno);
                UsuarioViewModel = new UsuarioViewModel()
                {
                    NomeAluno = usuario.Nome,
                    Matricula = usuario.Matricula
                };
                // The factory creates a new MemoryStream on each call, so the image can be read
                // more than once from the same byte array.
                FotoAlunoSource = ImageSource.FromStream(() => { return new System.IO.MemoryStream(byteImage); });
            }
            catch (ConnectionFailException e) { await base.Message.Show("Aviso", e.Message, "OK"); }
            catch (AlunoServiceErrorException e) { await base.Message.Show("Aviso", e.Message, "OK"); }
            catch (Exception e) { await base.Message.Show("Aviso", e.Message, "OK"); }
            finally
            {
                // Clears IsBusy after success and after every caught exception, so the next
                // BeforeBinding can load again.
                IsBusy = false;
            }
        }

        public void RecarregarInformacoesUsuario()
        {
            try
            {
                // Both cached entries, AlunoImagem and AlunoInfo, must be present and of the
                // expected types, or nothing changes. Any exception is swallowed, and the values
                // already on screen stay.
                byte[] imagem = TableDictionaryHelper.Instance["AlunoImagem"] as byte[];
                UsuarioViewModel user = TableDictionaryHelper.Instance["AlunoInfo"] as UsuarioViewModel;
                if (imagem != null && user != null)
                {
                    UsuarioViewModel = user;
                    FotoAlunoSource = ImageSource.FromStream(() => { return new System.IO.MemoryStream(imagem); });
                }
            }
            catch
            {
            }
        }

        #endregion

        #region [ Métodos Base ]

        public override async void BeforeBinding()
        {
            base.BeforeBinding();

            // The preferences are restored before the fetch, so the switches show the stored
            // values even when the network check fails.
            PermanecerConectado = ApplicationAlunoProperties.KeepConnectedAluno;
            ReceberNotificacoes = ApplicationAlunoProperties.ReceberNotificacoesAluno;
            await BuscarInformacoesDoUsuario();

        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Because the value is saved only here, a changed keep-connected switch is persisted
            // only after the user leaves the page.
            ApplicationAlunoProperties.KeepConnectedAluno = PermanecerConectado;
        }

        #endregion
    }
}
