/*
 * Drives the home screen's news list. On first appearance it runs four steps in order on the main
 * thread: notification registration, the student lookup that sets _usuario and CodigoPessoa, the
 * CPA check that may open a modal questionnaire, and the first news load. The steps share
 * IsPullToRefreshBusy as a reentrancy guard, and each one returns early while the flag is set.
 * News are fetched once into _sourceCollection and shown eight at a time, and MaisNoticiasCommand
 * appends the next page. Push notifications open a news item by its Seq through
 * NavigateFromPushTo.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Extensions;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.CPA;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    /// <summary>
    /// ViewModel da tela de inicio
    /// </summary>
    public class InicioViewModel : SELLEZOBaseListViewModel<NoticiaViewModel>, IInicioViewModel, INavigationFromPush, IPushCompletedTask
    {
        #region [ Propriedades ]
        private bool _isPullToRefreshBusy;
        private ICommand _refreshCommand;
        private ICommand _maisNoticiasCommand;
        private ICommand _notificacaoCommand;
        private ICommand _institucionalCommand;
        private readonly INoticiaService _noticiaService;
        /// <summary>
        /// Holds the full fetched list, newest first, so MaisNoticiasCommand can page through it
        /// without another request. It stays null until a load returns at least one item.
        /// </summary>
        private IOrderedEnumerable<NoticiaViewModel> _sourceCollection;
        /// <summary>
        /// Page size: the first load shows 8 items, and each MaisNoticiasCommand adds up to 8 more.
        /// </summary>
        private readonly int _paginator = 8;
        private readonly ISMCConnectivity _connectivity;
        private readonly IComunicacaoService _comunicacaoService;
        private readonly IQuestionarioService _questionarioService;
        private readonly IInformacoesUsuarioService _informacaoUsuarioService;
        /// <summary>
        /// Set by RecuperarDadosDoAluno and read by VerificarCPA. It stays null if the lookup
        /// failed before assignment.
        /// </summary>
        private Usuario _usuario;
        /// <summary>
        /// Sent as the area code to RecuperaNoticias, and as the third argument of
        /// TokenHelper.Renew in RecuperarDadosDoAluno.
        /// </summary>
        private const string codigoArea = "1";

        /// <summary>
        /// Set to true after a successful news load.
        /// </summary>
        public bool IsCompletedTask { get; set; }

        public bool IsCanceled { get; set; }

        /// <summary>
        /// Static, so the value is shared by every instance, and each constructor sets it back to
        /// true.
        /// </summary>
        public static bool IsFirstLoading { get; set; }
        #endregion

        #region [ Overrides ]
        public override NoticiaViewModel SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            set
            {
                base.SelectedItem = value;

                // Selecting an item opens its details only when it has a real Data. Items whose
                // Data is DateTime.MinValue are selected without navigating.
                if (base.SelectedItem != null
                    && base.SelectedItem.Data != DateTime.MinValue)
                    VisualizarDetalhesNoticia(base.SelectedItem);

            }
        }
        #endregion

        #region [ Construtores ]

        public InicioViewModel(
            ISMCNavigationService navigation,
            INoticiaService noticiaService,
            ISMCConnectivity connectivity,
            IInformacoesUsuarioService informacaoUsuarioService,
            IComunicacaoService comunicacaoService,
            IQuestionarioService questionarioService)
            : base(navigation)
        {
            _noticiaService = noticiaService;
            _connectivity = connectivity;
            _informacaoUsuarioService = informacaoUsuarioService;
            _comunicacaoService = comunicacaoService;
            _questionarioService = questionarioService;

            // Makes the next OnAppearing run the full startup sequence again, even if an earlier
            // instance already finished it.
            IsFirstLoading = true;
        }
        #endregion

        #region [ Commands ]

        public ICommand RefreshCommand
        {
            get
            {
                return _refreshCommand ??
                    (_refreshCommand = new Command(async () =>
                    {
                        // Pull-to-refresh fetches the whole list again, resets _sourceCollection
                        // and shows only the first page.
                        await CarregarNoticias(ApplicationAlunoProperties.CodigoPessoa);
                    }));
            }
        }

        public bool IsPullToRefreshBusy
        {
            get
            {
                return _isPullToRefreshBusy;
            }
            set
            {
                _isPullToRefreshBusy = value;
                RaisedPropertyChanged(() => IsPullToRefreshBusy);

            }
        }


        /// <summary>
        /// getter MaisNoticiasCommand
        /// </summary>
        public ICommand MaisNoticiasCommand
        {
            get
            {
                return _maisNoticiasCommand ??
                    (_maisNoticiasCommand = new Command(() =>
                    {
                       IsPullToRefreshBusy = true;

                        // Next page of the loaded news, after the ones already shown.
                        var newData = _sourceCollection.Skip(Items.Count).Take(_paginator);

                        // Example: with 20 news and 8 shown, Skip(8).Take(8) adds items 9 to 16.
                        // The next call adds 17 to 20, and later calls add nothing. The merged
                        // list is re-sorted by Data and assigned as a new collection, so the
                        // binding sees Items replaced.
                        Items = new ObservableCollection<NoticiaViewModel>(Items.AddRange(newData)
                                                                                                .OrderByDescending(c => c.Data));
                        IsPullToRefreshBusy = false;
                    }));
            }
        }

        /// <summary>
        /// getter NotificacaoCommand
        /// </summary>
        public ICommand NotificacaoCommand
        {
            get
            {
                return _notificacaoCommand ??
                    (_notificacaoCommand = new Command(() =>
                     {
                         IsPullToRefreshBusy = true;

                         // Opens the notification list page.
                         base.Navigation.PushAsync<INotificacaoListPage, INotificacaoListViewModel>();

                         IsPullToRefreshBusy = false;

                     }));
            }
        }

        /// <summary>
        /// getter InstitucionalCommand
        /// </summary>
        public ICommand InstitucionalCommand
        {
            get
            {
                return _institucionalCommand ??
                    (_institucionalCommand = new Command(() =>
                    {
                        // Sends the message with this view model as sender, and whatever
                        // subscribes to that message carries out the institutional action.
                        MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
                    }));
            }
        }

        #endregion

        #region [Métodos]
        public override void OnAppearing()
        {
            base.OnAppearing();

            // Records the logged application type that other screens read, such as
            // ControleNotificacoesVisivel in the settings view model.
            TipoAplicacaoHelper.AplicacaoLogada = TipoAplicacao.Aluno;

            Device.BeginInvokeOnMainThread(async () =>
            {

                // The order matters. VerificarCPA needs the _usuario that RecuperarDadosDoAluno
                // sets, and CarregarNoticias uses the CodigoPessoa it stores.
                if (IsFirstLoading)
                {
                    await RegistrarNotificacao();

                    await RecuperarDadosDoAluno();

                    await VerificarCPA(_usuario);

                    // News are loaded only when nothing is shown yet, so a list that is already
                    // filled is kept.
                    if (Items == null || !Items.Any())
                        await CarregarNoticias(ApplicationAlunoProperties.CodigoPessoa);

                    // Cleared even when a step failed, because each step catches its own errors,
                    // so later appearances skip the whole sequence.
                    IsFirstLoading = false;
                }
            });
        }

        /// <summary>
        /// Registra as notificações
        /// </summary>
        private async Task RegistrarNotificacao()
        {
            try
            {
                if (IsPullToRefreshBusy)
                    return;

                IsPullToRefreshBusy = true;

                if (string.IsNullOrEmpty(ApplicationAlunoProperties.CodigoPessoa))
                    await RecuperarDadosDoAluno();

                // Stores the current push topic in CommonProperties before the platform check.
                CommonProperties.TopicoCorrente = "/topics/NOTIFICACAO_SGA_ALUNO";

                // On iOS 7 the warning is shown only once, tracked by IsiOS7VersionMessageShow.
                // After that neither branch runs, so that version never reaches
                // VerifyIsEnableToNotificate.
                if (Xamarin.Forms.Device.RuntimePlatform == "iOS"
                    && ApplicationPropertiesProfessor.IsiOS7Version
                    && !ApplicationPropertiesProfessor.IsiOS7VersionMessageShow)
                {
                    await base.Message.Show("Atenção", "Notificações não serão enviadas para esta versão do iOS", "OK");
                    ApplicationPropertiesProfessor.IsiOS7VersionMessageShow = true;
                }
                else if (!ApplicationPropertiesProfessor.IsiOS7Version)
                {
                    await NotificationHelper.Current.VerifyIsEnableToNotificate(base.Message);
                }

                // Cleared on the success path and in the catch, so the next startup step is not
                // blocked by the shared guard.
                IsPullToRefreshBusy = false;
            }
            catch (Exception e)
            {
                IsPullToRefreshBusy = false;
                await base.Message.Show(base["SELLEZOAviso"], e.Message, base["SMCOK"]);
            }
        }

        /// <summary>
        /// Recupera os dados do aluno
        /// </summary>
        private async Task RecuperarDadosDoAluno()
        {
            try
            {
                if (IsPullToRefreshBusy)
                    return;

                IsPullToRefreshBusy = true;

                _usuario = await _informacaoUsuarioService.RecuperarInformacoesUsuario(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno,
                                                                                                      ApplicationAlunoProperties.PasswordAluno,
                                                                                                      codigoArea));

                // CodigoPessoa is overwritten only when the service returns a nonzero code, so a
                // zero result keeps the value stored before.
                if (_usuario.CodigoPessoa != 0)
                    ApplicationAlunoProperties.CodigoPessoa = _usuario.CodigoPessoa.ToString();

                IsPullToRefreshBusy = false;
            }
            catch (Exception e)
            {
                IsPullToRefreshBusy = false;
                await base.Message.Show(base["SELLEZOAviso"], e.Message, base["SMCOK"]);
            }
        }

        private async Task VerificarCPA(Usuario usuario)
        {
            try
            {
                if (IsPullToRefreshBusy)
                    return;

                IsPullToRefreshBusy = true;

                // A null usuario, as left by a failed lookup, skips the questionnaire entirely.
                if (usuario != null && usuario.AvaliacaoCPA)
                {
                    // The questionnaire menu flag is turned on before the modal is pushed.
                    ExibirQuestionarioEmMaisOpcoes();

                    // Pushed modally on the application's main page rather than through the
                    // view-model navigation service. CodOrigem is cast straight to OrigemEnum.
                    await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new CPAPage(usuario.UrlAvaliacaoCPA, TipoAplicacao.Aluno, (OrigemEnum)usuario.CodOrigem));
                }

                IsPullToRefreshBusy = false;
            }
            catch (Exception e)
            {
                IsPullToRefreshBusy = false;
                await base.Message.Show(base["SELLEZOAviso"], e.Message, base["SMCOK"]);
            }
        }


        /// <summary>
        /// Habilita o menu questionario em outras opcoes
        /// </summary>
        private void ExibirQuestionarioEmMaisOpcoes()
        {
            ToggleFeatureHelper.ExibirQuestionarios = true;
        }

        /// <summary>
        /// Método que navega para a página que exibi os campos de notícias
        /// </summary>
        /// <param name="noticiaSelecionada">Notícia que será visualizada</param>
        private async Task VisualizarDetalhesNoticia(NoticiaViewModel noticiaSelecionada)
        {
            if (!_connectivity.IsConnected)
            {
                await base.Message.Show(base["SELLEZOAviso"], base["SELLEZORedeIndisponivel"], base["SMCOK"]);
                return;
            }

            // News that carry a Url open externally through Launcher. Only those without one use
            // the in-app detail page, which receives the selected item before it is shown.
            if (!string.IsNullOrEmpty(noticiaSelecionada.Url))
            {
                await Launcher.OpenAsync(new Uri(noticiaSelecionada.Url));
                return;
            }

            await Navigation.PushAsync<IDetalheNoticiaPage, IDetalheNoticiaViewModel>((vm) => { vm.NoticiaSelecionada = noticiaSelecionada; });
        }

        /// <summary>
        /// CarregaNoticas
        /// </summary>
        private async Task CarregarNoticias(string codigoPessoa)
        {
            try
            {
                // Connectivity is tested before the busy guard, so an offline refresh shows the
                // warning even during a load.
                if (!_connectivity.IsConnected)
                {
                    await base.Message.Show(base["SELLEZOAviso"], base["SELLEZORedeIndisponivel"], base["SMCOK"]);
                    return;
                }

                if (IsPullToRefreshBusy)
                    return;

                IsPullToRefreshBusy = true;

                IEnumerable<Noticia> collectionNoticias = await _noticiaService.RecuperaNoticias(codigoArea, codigoPessoa);

                // An empty result leaves Items and _sourceCollection as they were, but the load
                // still counts as completed.
                if (collectionNoticias.Any())
                {
                    var noticiasCollection = NoticiaViewModelFactory.ToViewModelCollection(collectionNoticias.ToList());

                    // All the news are kept for MaisNoticiasCommand; the list starts with the
                    // first page.
                    _sourceCollection = noticiasCollection.OrderByDescending(c => c.Data);

                    Items = new ObservableCollection<NoticiaViewModel>(_sourceCollection.Take(_paginator));
                }

                IsPullToRefreshBusy = false;

                IsCompletedTask = true;
            }
            catch (UsuarioInvalidoException e)
            {
                await base.Message.Show("Aviso", e.Message, "OK");

                // An invalid user clears the stored credentials and the keep-connected flag, then
                // replaces the whole navigation stack with the login page.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;

                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage())
                {
                    BarTextColor = Color.White
                };

                IsPullToRefreshBusy = false;

            }
            catch (NoticiaException e)
            {
                await base.Message.Show("Error", e.Message, "OK");
                IsPullToRefreshBusy = false;
            }
            catch (Exception e)
            {
                // Any other error is passed to ValidarMensagemDoServidor, together with the
                // message service and the exception text.
                Helpers.ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(base.Message, e.Message);
                IsPullToRefreshBusy = false;
            }
        }

        public async Task NavigateFromPushTo(object parameter)
        {
            try
            {
                // Only the items currently shown are searched, not the rest of _sourceCollection,
                // so news beyond the loaded pages are reported as not found. A null Items, or a
                // parameter that Convert.ToInt32 cannot convert, throws and ends in the same
                // message. Example: parameter "42" opens the shown item whose Seq is 42.
                if (!Items.Any())
                    return;

                var noticias = Items.ToList();
                if (noticias.Any(p => p.Seq == Convert.ToInt32(parameter)))
                {
                    var detalheNoticia = noticias.FirstOrDefault(p => p.Seq == Convert.ToInt32(parameter));
                    VisualizarDetalhesNoticia(detalheNoticia);
                }
                else
                {
                    await base.Message.Show(base["SELLEZOAviso"], "Notícia não encontrada.", base["SMCOK"]);
                }
            }
            catch (Exception)
            {
                await base.Message.Show(base["SELLEZOAviso"], "Notícia não encontrada.", base["SMCOK"]);
            }
        }

        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            // Reads the news sequence from the "seqNoticia" entry of the push payload and hands it
            // to the object overload.
            var parameter = nDictionary["seqNoticia"];
            await NavigateFromPushTo(parameter);
        }

        public async Task LoadSource()
        {
        }

        #endregion
    }
}
