/*
 * Backs the list of extra options: it loads an option list chosen by the student's origin and,
 * when an option is selected, sends the user to a page, an external URL, a questionnaire, logout
 * or institution selection. A selection goes through the SelectedItem setter into RedirectTo,
 * which checks connectivity, drops repeated taps using a shared counter, and switches on the
 * option type. Errors from those actions are shown as messages; an invalid-user exception also
 * clears the stored credentials and replaces the main page with the login page. Push notifications
 * enter through NavigateFromPushTo, which opens either the material list for a class or the
 * message group list. The commands and the logout and exit flows signal the rest of the app
 * through MessagingCenter.
 */
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using Plugin.Permissions;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using SELLEZO.SGAProfessor.Application.Enumerators;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using SELLEZO.SGAProfessor.Services.DTO;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Windows.Input;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    /// <summary>
    /// ViewModel do modal de mais opções
    /// </summary>
    public class MaisOpcoesViewModel : SELLEZOBaseListViewModel<OpcaoViewModel>, IMaisOpcoesViewModel, INavigationFromPush, IPushCompletedTask
    {
        /// <summary>
        /// Item selecionado
        /// </summary>
        private OpcaoViewModel _selectedItem;
        /// <summary>
        /// Opção selecionada
        /// </summary>
        public override OpcaoViewModel SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            // Every non-null assignment whose type is not Desabilitado starts RedirectTo without
            // awaiting it. The property-changed notification below is therefore raised while
            // navigation may still be running, and errors are handled inside RedirectTo itself.
            set
            {
                _selectedItem = value;

                // verifica se não é item vazio
                if (_selectedItem != null && _selectedItem.OptionType != OptionsType.Desabilitado)
                    RedirectTo(_selectedItem);

                RaisedPropertyChanged(() => this.SelectedItem);
            }
        }


        /// <summary>
        /// Comando do cabeçalho para que clica sobre o logo da instituição selecionada.
        /// </summary>
        private ICommand _institucionalCommand;
        public ICommand InstitucionalCommand
        {
            get
            {
                // Created on first read and then reused. Executing it only broadcasts the
                // institutional message through MessagingCenter, with this view model as sender;
                // subscribers elsewhere decide what happens next.
                return _institucionalCommand ?? (_institucionalCommand = new Command(() => MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem)));
            }
        }

        /// <summary>
        /// Método construtor
        /// </summary>
        /// <param name="navigation">Serviço de navegação</param>
        public MaisOpcoesViewModel(SELLEZO.Framework.Mobile.UI.Navigation.Interfaces.ISMCNavigationService navigation, ISMCConnectivity connectivity) : base(navigation)
        {
            // These two flags implement IPushCompletedTask. A caller polling IsCompletedTask, as
            // the timer in RedirectToGroupMessagePage does for its target, sees this instance as
            // ready at once.
            IsCompletedTask = true;
            IsCanceled = false;
            _connectivity = connectivity;
            // The URL and user-information services are resolved from the IoC container here,
            // while navigation and connectivity arrive as constructor parameters.
            _urlapplicationService = SELLEZOIocContainer.Current.Create<IUrlAplicativoService>();
            _informacaoUsuarioService = SELLEZOIocContainer.Current.Create<IInformacoesUsuarioService>();
        }

        /// <summary>
        /// Counts selections that reached the online branch of RedirectTo since the last reset. Any
        /// value above one means an earlier selection is still being processed, so the new one is
        /// dropped.
        /// </summary>
        private int _tapCounter;

        private ISMCConnectivity _connectivity;
        private IUrlAplicativoService _urlapplicationService;
        private IInformacoesUsuarioService _informacaoUsuarioService;

        /// <summary>
        /// Recarrega a cada vez que a página é mostrada.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();

            // Showing the page again clears the tap guard, so a counter left above zero cannot
            // block the next selection. Options are loaded only when the list is empty, so
            // returning to the page keeps the list already built.
            _tapCounter = 0;

            // recarrega somente se necessário
            if (!Items.Any())
                CarregaOpcoes();
        }

        /// <summary>
        /// Carregar opções segundo a origem
        /// </summary>
        public virtual void CarregaOpcoes()
        {
            // Origin is stored as text, so it is compared with the Graduacao enum value turned
            // into its numeric string. Any other value, including an empty one, gets the Lato
            // Sensu option list.
            if (ApplicationAlunoProperties.Origem == ((int)OrigemEnum.Graduacao).ToString())
                Items = MaisOpcoesHelper.CarregarOpcoes();
            else
                Items = MaisOpcoesHelper.CarregarOpcoesLatoSensu();
        }


        #region Ações do ModalMaisOpcoesPage

        /// <summary>
        /// Redireciona para a página de acordo com a opção escolhida
        /// </summary>
        private async Task RedirectTo(OpcaoViewModel viewmodel)
        {
            try
            {
                // While offline, a selection only shows the network-unavailable warning and never
                // touches the tap counter.
                if (!_connectivity.IsConnected)
                {
                    await this.Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                }
                else
                {
                    // Example: the first tap sets the counter to 1 and proceeds. A second tap
                    // while the first push is still awaited sets it to 2 and returns at once. When
                    // the first action finishes, the counter goes back to 0.
                    _tapCounter++;

                    if (_tapCounter > 1)
                    {
                        return;
                    }

                    if (viewmodel == null)
                        return;

                    // Option types not listed here do nothing and still reset the counter. Some
                    // pairs lead to the same destination: Financeiro and FinanceiroStrictoSensu,
                    // both scholarship types, and both negotiation types.
                    switch (viewmodel.OptionType)
                    {

                        case OptionsType.Mensagens:
                            // The message group list is given the person code, the logged
                            // application type and the stored user and password before it is
                            // shown.
                            await Navigation.PushAsync<IGrupoMensagemListPage, IGrupoMensagemListViewModel>(vm =>
                            {
                                vm.CodigoPessoa = ApplicationAlunoProperties.CodigoPessoa;
                                vm.TipoAplicacao = TipoAplicacaoHelper.AplicacaoLogada;
                                vm.User = ApplicationAlunoProperties.UserNameAluno;
                                vm.Password = ApplicationAlunoProperties.PasswordAluno;
                            });
                            break;
                        case OptionsType.Financeiro:
                            // Financeiro opens the same IMaisOpcoesPage page contract, paired with
                            // a financial view model instead of this one.
                            await Navigation.PushAsync<IMaisOpcoesPage, IMaisOpcoesFinanceiroViewModel>();
                            break;
                        case OptionsType.SegundaViaBoleto:
                            await Navigation.PushAsync<IParcelasFinanceiroListPage, IParcelasFinanceiroListViewModel>();
                            break;
                        case OptionsType.SegundaViaBoletoStricto:
                            // The Stricto Sensu installment option reuses the installment list
                            // page with a different view model.
                            await Navigation.PushAsync<IParcelasFinanceiroListPage, IParcelaFinanceiroListStrictoSensuViewModel>();
                            break;
                        case OptionsType.ConcessaoBolsa:
                            await Navigation.PushAsync<ITermoAdesaoBolsaPage, ITermoAdesaoBolsaViewModel>();
                            break;
                        case OptionsType.ConcessaoBolsaStricto:
                            await Navigation.PushAsync<ITermoAdesaoBolsaPage, ITermoAdesaoBolsaViewModel>();
                            break;
                        case OptionsType.FinanceiroStrictoSensu:
                            await Navigation.PushAsync<IMaisOpcoesPage, IMaisOpcoesFinanceiroViewModel>();
                            break;
                        case OptionsType.NegociacaoComCartaoDeCredito:
                            await Navigation.PushAsync<IParcelaNegociacaoListPage, IParcelaNegociacaoListViewModel>();
                            break;
                        case OptionsType.NegociacaoParcelasStricto:
                            await Navigation.PushAsync<IParcelaNegociacaoListPage, IParcelaNegociacaoListViewModel>();
                            break;
                        case OptionsType.MaterialDidatico:
                            // The discipline list page is also used by PlanoDeEnsino. Here
                            // IsMaterialDidatico is set on the material view model before the page
                            // appears.
                            await Navigation.PushAsync<IDisciplinaListPage, IDisciplinaMaterialListViewModel>(vm =>
                            {
                                vm.IsMaterialDidatico = true;
                            });
                            break;
                        case OptionsType.MeterialDidaticoStrictoSensu:
                            await Navigation.PushAsync<IListaDeMaterialStrictoSensuPage, IListaDeMaterialStrictoSensuViewModel>();
                            break;
                        case OptionsType.Configuracoes:
                            await Navigation.PushAsync<IConfiguracoesPage, IConfiguracoesViewModel>();
                            break;
                        case OptionsType.CarteirinhaVirtual:
                            await Navigation.PushAsync<ICarteirinhaVirtualPage, ICarteirinhaVirtualViewModel>();
                            break;
                        case OptionsType.RatingStarAula:
                            await Navigation.PushAsync<IAulaListPage, IAulaListViewModel>();
                            break;
                        case OptionsType.AplicativoCovid:
                            await ExibirAppCovid();
                            break;
                        case OptionsType.Questionarios:
                            await ExibirQuestionarioCPA();
                            break;
                        case OptionsType.SelecionarInstituicao:
                            // Institution selection is pushed modally, unlike the other pages,
                            // which go on the navigation stack.
                            await Navigation.PushModalAsync<ISelecionarInstituicaoDeEnsinoPage, ISelecionarInstituicaoDeEnsinoViewModel>();
                            break;
                        case OptionsType.Logout:
                            await EfetuarLogout();
                            break;
                        case OptionsType.GuiaDoAluno:
                            // Link options read their URL from the stored app configuration by
                            // configuration type and open it outside the app with Launcher. A null
                            // or malformed URL makes the Uri constructor throw, and the generic
                            // catch below reports it.
                            await Launcher.OpenAsync(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.GuiaDoAluno).Url));
                            break;
                        case OptionsType.FaleConosco:
                            await Launcher.OpenAsync(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.FaleConosco).Url));
                            break;
                        case OptionsType.Ouvidoria:
                            await Launcher.OpenAsync(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Ouvidoria).Url));
                            break;
                        case OptionsType.ConfiguracaoWIFI:
                            await Launcher.OpenAsync(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.ConfiguracaoWifi).Url));
                            break;
                        case OptionsType.Calendario:
                            await Launcher.OpenAsync(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.Calendario).Url));
                            break;
                        case OptionsType.ConstularHistorico:
                            await Navigation.PushAsync<IHistoricoDeNotaFequenciaPage, IHistoricoDeNotaFrequenciaViewModel>();
                            break;
                        case OptionsType.ZENDERENCarreiras:
                            await NavegarParaZENDERENCarreiras();
                            break;
                        case OptionsType.PlanoDeEnsino:
                            await Navigation.PushAsync<IDisciplinaListPage, IDisciplinaPlanoDeEstudolListViewModel>();
                            break;
                        case OptionsType.CredencialDeAcesso:
                            await Navigation.PushAsync<ICredencialDeAcessoPage, ICredencialDeAcessoViewModel>();
                            break;
                        case OptionsType.SuporteTecnico:
                            await Navigation.PushAsync<ISuporteTecnicoPage, ISuporteTecnicoViewModel>();
                            break;
                        case OptionsType.ControleAcessoEstacionamento:
                            await Navigation.PushAsync<IControleAcessoEstacionamentoPage, IControleAcessoEstacionamentoViewModel>();
                            break;
                    }

                    // The counter is reset when the switch completes. If anything throws, the
                    // catch blocks below set it back to zero.
                    _tapCounter = 0;
                }
            }
            catch (UsuarioInvalidoException ex)
            {
                // An invalid user resets the guard and shows the message. It then blanks the
                // stored user name and password and replaces the whole main page with a new
                // navigation page rooted at the login page, discarding the current navigation
                // stack.
                _tapCounter = 0;
                await this.Message.Show("Aviso", ex.Message, "OK");
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new LoginAlunoPage()) { BarTextColor = Color.White };
            }
            catch (Exception ex)
            {
                // Any other failure only resets the guard and shows the exception text, leaving
                // the user on this page.
                _tapCounter = 0;
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
        }


        private async Task NavegarParaZENDERENCarreiras()
        {
            // A token is renewed from the stored user name and password. The URL service then
            // returns the careers portal address for the student application type, and Launcher
            // opens it. Failures are not caught here and reach RedirectTo's handlers.
            var token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1");
            var url = await _urlapplicationService.RecuperarPortalCarreiras(token, ((int)TipoAplicacaoCarreiras.Aluno).ToString());
            await Launcher.OpenAsync(new Uri(url));
        }

        /// <summary>
        /// Exibir página de aplicativo COVID-19
        /// </summary>
        private async Task ExibirAppCovid()
        {
            // Convert.ToInt32 returns 0 for a null origin and throws FormatException for
            // non-numeric text. That exception propagates to RedirectTo's generic catch.
            var origem = (OrigemEnum)Convert.ToInt32(ApplicationAlunoProperties.Origem);

            UsuarioQuestionarioDTO usuario = new UsuarioQuestionarioDTO(Convert.ToInt32(ApplicationAlunoProperties.CodigoPessoa), 0, origem, TipoAplicacaoHelper.AplicacaoLogada);

            var token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1");

            // Finding pending questionnaires and displaying them is handed to QuestionarioHelper,
            // using the user DTO and the renewed token.
            await QuestionarioHelper.BuscarPendentesEExibir(usuario, token);

        }

        /// <summary>
        /// Exibir página de aplicativo
        /// </summary>
        private async Task ExibirQuestionarioCPA()
        {
            // This method catches its own errors. A UsuarioInvalidoException raised here is shown
            // as a plain message and does not reach RedirectTo's handler that sends the user back
            // to login.
            try
            {
                var origem = (OrigemEnum)Convert.ToInt32(ApplicationAlunoProperties.Origem);

                // Every origin other than LatoSensu reads the CPA link from the user information
                // service, called with a freshly renewed token.
                if (origem != OrigemEnum.LatoSensu)
                {
                    var informacoesUsuario = await _informacaoUsuarioService.RecuperarInformacoesUsuario(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"));

                    // When the service returns nothing or AvaliacaoCPA is false, nothing is shown
                    // and no message explains why.
                    if (informacoesUsuario != null && informacoesUsuario.AvaliacaoCPA)
                    {
                        // The CPA page is pushed modally on the application main page's own
                        // navigation, not through the navigation service. The origin passed is the
                        // one returned by the service.
                        await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new Page.Graduacao.CPA.CPAPage(informacoesUsuario.UrlAvaliacaoCPA, TipoAplicacaoHelper.AplicacaoLogada, (OrigemEnum)informacoesUsuario.CodOrigem));
                    }
                }
                else
                {
                    // The Lato Sensu path needs a stored person code. If it is empty, the option
                    // does nothing.
                    if (!string.IsNullOrEmpty(ApplicationAlunoProperties.CodigoPessoa))
                    {
                        UsuarioQuestionarioDTO usuarioCPA = new UsuarioQuestionarioDTO(Convert.ToInt32(ApplicationAlunoProperties.CodigoPessoa), 0, origem, TipoAplicacaoHelper.AplicacaoLogada);

                        var questionario = await QuestionarioHelper.RecuperarQuestionarioCPAStricto(usuarioCPA);

                        // The origin is fixed to LatoSensu here, whatever the questionnaire
                        // reports.
                        await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new Page.Graduacao.CPA.CPAPage(questionario.UrlAvaliacaoCPA, TipoAplicacaoHelper.AplicacaoLogada, OrigemEnum.LatoSensu));
                    }
                }
            }
            catch (Exception e)
            {
                await this.Message.Show(this["SELLEZOAviso"], e.Message, this["SMCOK"]);
            }
        }

        /// <summary>
        /// Deslogar e voltar para página inicial do App
        /// </summary>
        public async Task EfetuarLogout()
        {
            // Logout happens only after confirmation and only while online. The order matters:
            // notifications are updated with false while the stored credentials still sign the
            // call, then stored properties and cached tables are cleared, and then the message is
            // sent so the app returns to its start page.
            if (await this.Message.Show(this["SELLEZOAviso"], "Deseja sair e desconectar?", "Sim", "Não"))
            {
                if (_connectivity.IsConnected)
                {
                    await NotificationHelper.AtualizaNotificacoes(false);
                    ApplicationAlunoProperties.ClearAllProperties();
                    TableDictionaryHelper.Instance.ClearAll();
                    MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
                }
                else
                {
                    // When offline, nothing is cleared: credentials, properties and cached tables
                    // stay as they were.
                    await this.Message.Show(this["SELLEZOAviso"], "A troca de usuário é permitida somente com dispositivo conectado a internet.", this["SMCOK"]);
                }
            }
        }

        /// <summary>
        /// Sair do aplicativo
        /// sem deslogar e voltar para página inicial do App
        /// </summary>
        public async Task Sair()
        {
            // Unlike logout, this does not check connectivity or clear the stored properties. It
            // keeps the user connected, clears only the cached tables, and sends the same
            // institutional message.
            if (await this.Message.Show(this["SELLEZOAviso"], "Deseja Sair?", "Sim", "Não"))
            {
                // Senão haverá o redirecionamento para o login
                // E permite a abertura do App na Página de Notificações
                ApplicationAlunoProperties.KeepConnectedAluno = true;
                TableDictionaryHelper.Instance.ClearAll();
                MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
            }
        }

        private ICommand _fecharCommand;
        public ICommand FecharCommand
        {
            get
            {
                // Closing only hides the modal. The option list and the tap counter stay as they
                // are until the page appears again.
                return _fecharCommand ?? (_fecharCommand = new Command(() => this.Modal.Hide()));
            }
        }

        private ICommand _sairManterConectadoCommand;
        public ICommand SairManterConectadoCommand
        {
            get
            {
                // Sends the login-selection message through MessagingCenter. SairCommand below
                // sends exactly the same message.
                return _sairManterConectadoCommand ?? (_sairManterConectadoCommand = new Command(() => MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOSelecaoLoginCentroMensagem)));
            }
        }

        private ICommand _sairCommand;
        public ICommand SairCommand
        {
            get
            {
                return _sairCommand ?? (_sairCommand = new Command(() => MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOSelecaoLoginCentroMensagem)));
            }
        }

        #endregion

        /// <summary>
        /// Auto-properties with no logic: they only hold the state set in the constructor or by
        /// callers.
        /// </summary>
        public bool IsCompletedTask { get; set; }
        public bool IsCanceled { get; set; }
        /// <summary>
        /// The object overload does nothing. Only the NotificationDictionary overload acts on
        /// pushes.
        /// </summary>
        public async Task NavigateFromPushTo(object parameter)
        {
            await Task.FromResult(0);
        }


        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            // A push carrying a non-blank codTurma opens the discipline material list, then
            // redirects to that class's materials. Any other push falls through to the message
            // group list.
            if (nDictionary["codTurma"] != null)
            {
                var idTurma = nDictionary["codTurma"].ToString();

                if (!string.IsNullOrWhiteSpace(idTurma))
                {
                    await Navigation.PushAsyncDeferred<IDisciplinaListPage, IDisciplinaMaterialListViewModel>(c =>
                    {
                        // long.Parse throws FormatException for non-numeric text, and nothing in
                        // this method catches it.
                        c.RedirectTo<IMateriaisDidaticosListPage, IMateriaisDidaticosListViewModel>(long.Parse(idTurma));
                    });

                    return;
                }
            }

            await RedirectToGroupMessagePage(nDictionary);
        }

        private async Task RedirectToGroupMessagePage(NotificationDictionary nDictionary)
        {
            // The group list is configured with the stored person and credentials and its source
            // is loaded. A one-second timer then waits until that view model reports
            // IsCompletedTask before passing the notification to it.
            await Navigation.PushAsyncDeferred<IGrupoMensagemListPage, IGrupoMensagemListViewModel>(async vm =>
            {
                vm.CodigoPessoa = ApplicationAlunoProperties.CodigoPessoa;
                vm.User = ApplicationAlunoProperties.UserNameAluno;
                vm.Password = ApplicationAlunoProperties.PasswordAluno;
                vm.TipoAplicacao = TipoAplicacaoHelper.AplicacaoLogada;

                var notification = vm as INavigationFromPush;
                await notification.LoadSource();

                if (notification != null)
                {
                    Func<Task> performAction = async () => await notification.NavigateFromPushTo(nDictionary);
                    var task = vm as IPushCompletedTask;
                    Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                    {
                        if (task.IsCompletedTask)
                        {
                            // The forwarded navigation is started on a new task and not awaited.
                            // Returning false stops the timer right after starting it, while
                            // returning true keeps polling every second.
                            Task.Factory.StartNew(performAction);
                            return false;
                        }

                        return true;
                    });
                }
            });
        }

        /// <summary>
        /// Nothing to load here: options come from CarregaOpcoes in OnAppearing, so this returns an
        /// already completed task.
        /// </summary>
        public async Task LoadSource()
        {
            await Task.FromResult(0);
        }
    }
}
