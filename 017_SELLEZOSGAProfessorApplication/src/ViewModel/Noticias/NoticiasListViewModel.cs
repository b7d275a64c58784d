/*
 * Runs the professor's news list screen. On the first appearance after construction, it checks
 * that master data is current, sets up push notifications, checks whether the user is in a survey
 * sample, and then loads news from the service into Items. Selecting an item, or receiving a push
 * whose number matches an item's Seq, either opens the item's link on the device or pushes the
 * details page. State is shared through static ApplicationPropertiesProfessor settings (person
 * code, token, semester, year, keep-connected) and the static IsFirstLoading flag.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.Commands;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Application.Factory;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using SELLEZO.SGAProfessor.Repository.Factory;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.SGAProfessor.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.IoC;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using SELLEZO.SGAProfessor.Core.Util;
using INoticiaService = SELLEZO.SGAProfessor.Services.Interface.INoticiaService;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Noticias
{
    public class NoticiasListViewModel : SELLEZOBaseListViewModel<NoticiaViewModel>, INoticiasViewModel, INavigationFromPush, IPushCompletedTask   
    {

        #region Propriedades

        private ICommand _forceRefreshCommand;

        private ICommand _visualizarNoticiaCommand;

        private ICommand _notificacaoCommand;

        private const int codigoArea = 2;

        /// <summary>
        /// Resolved from the services container on every access; it is only used to report failures
        /// in VerificarAmostra.
        /// </summary>
        public ISMCGoogleAnalytics Analytics
        {
            get { return ServicesModule.Container.Resolve<ISMCGoogleAnalytics>(); }
        }

        /// <summary>
        /// Resolved from the container on each access rather than kept in a field.
        /// </summary>
        public IProfessorService ProfessorService
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<IProfessorService>();
            }
        }

        private INoticiaAppService _noticiaAppService;

        private SELLEZO.Framework.Mobile.Core.ISMCConnectivity _connectivity;

        private INoticiaService _noticiaService;

        public bool IsCompletedTask { get; set; }

        public bool IsCanceled { get; set; }

        /// <summary>
        /// This flag is static, so every instance shares it. The constructor sets it to true and
        /// OnAppearing clears it before loading, so the load sequence runs on the first appearance
        /// after each construction and not when the page reappears.
        /// </summary>
        public static bool IsFirstLoading { get; set; }

        private bool _isPullToRefreshBusy;
        public bool IsPullToRefreshBusy
        {
            get { return _isPullToRefreshBusy; }
            set
            {
                _isPullToRefreshBusy = value;
                RaisedPropertyChanged(() => IsPullToRefreshBusy);
            }
        }

        public SELLEZO.SGAProfessor.Services.IMasterDataService MasterDataService
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<SELLEZO.SGAProfessor.Services.IMasterDataService>();
            }
        }

        /// <summary>
        /// After storing the value, a non-null selection whose Data differs from DateTime.MinValue
        /// opens that item. Items with a default date are selected but not opened.
        /// </summary>
        public override NoticiaViewModel SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                base.SelectedItem = value;
                if (base.SelectedItem != null)
                {
                    if (base.SelectedItem.Data != DateTime.MinValue)
                    {
                        VisualizarDetalhesNoticia(base.SelectedItem);
                    }
                }
            }
        }

        private IAlunoTurmaService _alunoTurmaService;

        private bool _ehOffline;
        public bool EhOffline
        {
            get { return _ehOffline; }
            set
            {
                _ehOffline = value;
                RaisedPropertyChanged(() => EhOffline);
            }
        }
        #region COMMANDS

        public ICommand ForceRefreshCommand
        {
            get
            {
                // The pull-to-refresh command is created once and cached; each run reloads the
                // list through CarregaNoticias.
                return _forceRefreshCommand ?? (_forceRefreshCommand = new Command(async () =>
                {
                    await CarregaNoticias();

                }));
            }
        }

        public ICommand VisualizarNoticiaCommand
        {
            get
            {
                // Its action is empty. Opening a news item goes through the SelectedItem setter
                // instead.
                return _visualizarNoticiaCommand ??
                    (_visualizarNoticiaCommand = new SELLEZORelayCommand(() =>
                    {
                    }));
            }
        }

        public ICommand NotificacaoCommand
        {
            get
            {
                return _notificacaoCommand ??
                    (_notificacaoCommand = new Command(
                        () =>
                        {
                            // Pushes the notification list with no view-model setup action, and
                            // the returned task is not awaited.
                            Navigation.PushAsync<INotificacaoListPage, INotificacaoListViewModel>(
                                (Action<INotificacaoListViewModel>)null);
                        }
                    ));
            }
        }
        #endregion

        #endregion

        #region Construtores
        
        /// <summary>
        /// Sets IsBusy so the busy indicator shows until CarregaNoticias clears it in its finally
        /// block. It also resets the static IsFirstLoading so the next appearance runs the load
        /// sequence.
        /// </summary>
        public NoticiasListViewModel(ISMCNavigationService nav, INoticiaAppService noticiaAppService, ISMCConnectivity connectivity, INoticiaService noticiaService, IAlunoTurmaService alunoTurmaservice)
            : base(nav)
        {
            IsBusy = true;
            _noticiaAppService = noticiaAppService;
            _connectivity = connectivity;
            _noticiaService = noticiaService;
            _alunoTurmaService = alunoTurmaservice;
            IsFirstLoading = true;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// This is async void, so every failure is handled inside. A DadosMestreException sends the
        /// user to login, and any other exception is swallowed.
        /// </summary>
        public async override void OnAppearing()
        {
            base.OnAppearing();

             TipoAplicacaoHelper.AplicacaoLogada = TipoAplicacao.Professor;

             try
             {
                 // When master data is current, the first appearance runs notification setup, then
                 // the sample check, then the news load, in that order. Otherwise the user is
                 // warned, the saved login is cleared, and the exception below sends them to the
                 // login page.
                 if (ApplicationPropertiesProfessor.DadosMestreFinalizado)
                 {
                     if (IsFirstLoading)
                     {
                         IsFirstLoading = false;
                         await HabilitaNotificacao();
                         await VerificarAmostra();
                         await CarregaNoticias();
                     }
                 }
                 else
                 {
                     await Message.Show("Aviso", "Existem dados necessários para continuar que não estão atualizados. Favor realizar um novo login para atualizar os seus dados corretamente.", "OK");
                     ApplicationPropertiesProfessor.CodigoPessoa = string.Empty;
                     ApplicationPropertiesProfessor.KeepConnected = false;
                     throw new DadosMestreException();
                 }

             }
             catch (DadosMestreException)
             {
                 ApplicationPropertiesProfessor.KeepConnected = false;
                 ApplicationPropertiesProfessor.CodigoPessoa = string.Empty;
                 // Replaces the whole navigation stack with a fresh login page, so the news page
                 // is discarded.
                 Xamarin.Forms.Application.Current.MainPage =
                     new NavigationPage(new LoginPage()) { BarTextColor = Color.White };
             }
             catch (Exception)
             {
             }
        }

        private async Task HabilitaNotificacao()
        {
            // Creates the local database before the topic is set or any notification check runs.
            await ProfessorDatabaseFactory.Create();
            CommonProperties.TopicoCorrente = "/topics/" + "NOTIFICACAO_SGA_PROFESSOR";
            // On iOS 7 the warning is shown only once, because the flag is persisted. After that,
            // an iOS 7 device takes neither branch. On other versions, notification permission is
            // checked, but only while online.
            if (Device.RuntimePlatform == Device.iOS && ApplicationPropertiesProfessor.IsiOS7Version && !ApplicationPropertiesProfessor.IsiOS7VersionMessageShow)
            {
                await Message.Show("Atenção", "Notificações não serão enviadas para esta versão do iOS", "OK");
                ApplicationPropertiesProfessor.IsiOS7VersionMessageShow = true;
            }
            else if (!ApplicationPropertiesProfessor.IsiOS7Version)
            {
                IsFirstLoading = false;
                if (_connectivity.IsConnected)
                {
                    await NotificationHelper.Current.VerifyIsEnableToNotificate(Message);
                }
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it. Offline, a localized network-unavailable
        /// message is shown. Online, an item with a Url opens on the device; otherwise the details
        /// page is pushed with the item assigned to its view model.
        /// </summary>
        private async void VisualizarDetalhesNoticia(NoticiaViewModel noticiaSelecionada)
        {
            if (_connectivity.IsConnected)
            {
                if (!string.IsNullOrEmpty(noticiaSelecionada.Url))
                {
                    Device.OpenUri(new Uri(noticiaSelecionada.Url));
                }
                else
                {
                    await
                         Navigation.PushAsync<IDetalhesNoticiaPage, IDetalhesNoticiaViewModel>(
                              (vm) =>
                              {
                                  vm.NoticiaSelecionada = noticiaSelecionada;
                              });
                }
            }
            else
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
            }
        }

        /// <summary>
        /// Any failure from the service becomes null, which VerificarAmostra treats as not being in
        /// the sample.
        /// </summary>
        private async Task<AmostraDTO> VerificarSePessoaEhAmostra(string token, int codigoPessoa)
        {
            try
            {
                return await ProfessorService.VerificarSePessoaEhAmostra(token, codigoPessoa);
            }
            catch
            {
                return await Task.FromResult<AmostraDTO>(null);
            }
        }

        /// <summary>
        /// When offline, this returns from inside the try, so the finally block still clears the
        /// busy flags but ClearBadges is skipped. On success, or on a caught exception, ClearBadges
        /// runs after the finally block.
        /// </summary>
        private async Task CarregaNoticias()
        {
            try
            {
                if (!_connectivity.IsConnected)
                {
                    EhOffline = true;
                    return;
                }

                IsBusy = true;
                IsPullToRefreshBusy = true;
                // Semester lookup runs before fetching. It may mark master data stale, which
                // OnAppearing reads only on a later load sequence.
                await RecuperarSemestre();
                EhOffline = false;

                // The person code is stored as a string. An empty or non-numeric value throws
                // here, and the general catch shows the load error.
                var collection = await _noticiaService.RecuperaNoticias(2, Int32.Parse(ApplicationPropertiesProfessor.CodigoPessoa));

                // An empty result leaves the existing Items unchanged instead of clearing the
                // list.
                if (collection.Any())
                {
                    Items = ObservableCollectionFactory.Create(NoticiaFactory.ToViewModelCollection(collection));
                }

            }
            catch (UserInvalidException uex)
            {
                // An invalid user is told why, keep-connected is turned off, and the app returns
                // to a fresh login page. The person code is not cleared here, unlike OnAppearing.
                await Message.Show("Aviso", uex.Message, "OK");
                ApplicationPropertiesProfessor.KeepConnected = false;
                Xamarin.Forms.Application.Current.MainPage =
                    new NavigationPage(new LoginPage()) { BarTextColor = Color.White };
                IsCompletedTask = true;
            }
            catch (Exception)
            {
                await Message.Show(this["SELLEZOAviso"], "Erro ao carregar notícias", this["SMCOK"]);
            }
            finally
            {
                // These run whatever the outcome, so the refresh spinner and busy indicator always
                // stop and the task is reported complete and not cancelled.
                IsCompletedTask = true;
                IsPullToRefreshBusy = false;
                IsBusy = false;

                IsCompletedTask = true;
                IsCanceled = false;

            }
            ClearBadges();
        }

        private async Task VerificarAmostra()
        {
            try
            {
                // Only runs online. A sample user gets the questionnaire menu option enabled, and
                // when a URL is supplied the survey page is also shown modally over the current
                // main page.
                if (_connectivity.IsConnected)
                {
                    var ehAmostra = await VerificarSePessoaEhAmostra(ApplicationPropertiesProfessor.Token, Int32.Parse(ApplicationPropertiesProfessor.CodigoPessoa));
                    if (ehAmostra !=null && ehAmostra.IsAmostra)
                    {
                        ExibirQuestionarioEmMaisOpcoes();
                        var urlAmostra = ehAmostra.UrlAmostra;

                        if (!string.IsNullOrEmpty(urlAmostra))
                        {
                            await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(
                                                                      new SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.CPA.CPAPage(urlAmostra, TipoAplicacao.Professor, OrigemEnum.Posgraduacao));
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures are only reported to analytics, with the method name as a prefix, so
                // the load sequence continues to CarregaNoticias.
                Analytics.TrackApplicationException("VerificarAmostra:" +ex.Message);
            }

        }

        /// <summary>
        /// Viabiliza a exibição da opção de menu do questionario 
        /// </summary>
        private void ExibirQuestionarioEmMaisOpcoes()
        {
            ToggleFeatureHelper.ExibirQuestionarios = true;
        }

        public async Task RecuperarSemestre()
        {
            try
            {
                var parametro = await MasterDataService.RecuperaConfiguracao(SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.Token);
                if (parametro != null)
                {
                    // Any difference in semester or year from the server configuration marks
                    // master data as stale and stores the new values. If both match, nothing
                    // changes.
                    if (!(ApplicationPropertiesProfessor.SemestreApp == parametro.Semestre) || !(ApplicationPropertiesProfessor.AnoApp == parametro.Ano))
                    {
                        ApplicationPropertiesProfessor.DadosMestreFinalizado = false;
                        ApplicationPropertiesProfessor.SemestreApp = parametro.Semestre;
                        ApplicationPropertiesProfessor.AnoApp = parametro.Ano;

                    }
                }
            }
            catch (Exception)
            {
                // On failure, the semester comes from the current month: for example, September
                // (month 9) gives "2" and March gives "1". The year comes from the clock.
                ApplicationPropertiesProfessor.SemestreApp = DateTime.Now.Month > 6 ? 2.ToString() : 1.ToString();
                ApplicationPropertiesProfessor.AnoApp = DateTime.Now.Year.ToString();
            }
        }

        private void ClearBadges()
        {
            // Clears the app badge only when the stored counter is positive. The counter itself is
            // not reset here.
            if (ApplicationPropertiesProfessor.NotificationCounter > 0)
            {
                CrossBadge.Current.ClearBadge();
            }
        }


        #region Implementação INavigationFromPush

        public async Task NavigateFromPushTo(object parameter)
        {
            try
            {
                // A parameter that is not numeric throws during conversion before any lookup, and
                // the exception reaches the caller through the rethrow below.
                var fromConvert = Convert.ToInt64(parameter);
                // With an empty list nothing happens and no message is shown. Otherwise the
                // parameter is matched against each item's Seq as an int.
                if (Items.Any())
                {
                    var temp = Items.ToList();
                    if (temp.Where(p => p.Seq == Convert.ToInt32(parameter)).Any())
                    {
                        var objNoticia = temp.Where(p => p.Seq == Convert.ToInt32(parameter)).FirstOrDefault();
                        // Opening the details is not awaited, because VisualizarDetalhesNoticia is
                        // async void. The return skips the not-found message.
                        VisualizarDetalhesNoticia(objNoticia);
                        return;
                    }
                    await Message.Show(this["SELLEZOAviso"], "Notícia não encontrada.", this["SMCOK"]);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            // The notification payload carries the news number under the "seqNoticia" key, and
            // that value is passed to the object overload for lookup.
            var seqCalendarioEvento = nDictionary["seqNoticia"];
            await NavigateFromPushTo(seqCalendarioEvento);
        }
        #endregion

        #region Implementação IPushCompletedTask
        /// <summary>
        /// Its body is empty, so it completes without loading anything.
        /// </summary>
        public async Task LoadSource()
        {
        }
        #endregion

        #endregion


        #region Botão nav-links

        private ICommand _institucionalCommand;

        public ICommand InstitucionalCommand
        {
            get
            {
                return _institucionalCommand ?? (_institucionalCommand = new Xamarin.Forms.Command(() =>
                {
                    // Sends the institutional message through MessagingCenter with this view model
                    // as sender, for whichever subscriber handles that message.
                    MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
                }));
            }
        }
        #endregion
    }
}
