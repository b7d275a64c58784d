/*
 * Drives the home page. When the page appears and the device is online, it processes institutional
 * updates through the web service, loads the welcome content and the news feed, and then registers
 * the device for push notifications if needed. Offline, it shows a warning and loads only the
 * welcome content. Picking a news item opens its link in a modal web view, and the more-news
 * command passes the list it already fetched to the news list page. IsBusy is set at construction
 * and cleared by either path, and the more-news handler checks it so that taps during loading are
 * ignored.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
using SELLEZO.ValsaZo.Institucional.Application.IoC;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel
{
    public class InicioViewModel : SELLEZOBaseServiceViewModel, IInicioViewModel
    {
        private ICommand _forceRefreshCommand;
        private ICommand _atualizarNoticiasCommand;
        private ICommand _maisNoticiasCommand;
        private ISMCConnectivity _connectivity;
        private IInstitucionalAppService _institucionalAppService;
        private IInstitucionalMasterDataServices _institucionalWebServices;
        private bool _isPullToRefreshBusy;
        private ObservableCollection<FeedNoticias> _feedNoticias;
        private FeedNoticias _noticiaSelcionada;
        private InicioInputModel _bemVindo;
        /// <summary>
        /// Optional callback set by the page. It is invoked after the first load of welcome content
        /// and news so the view can adjust its list, and it is skipped when null.
        /// </summary>
        public Action AjustaLayoutListView { get; set; }
        /// <summary>
        /// Holds the raw list from the last news request. It is null while a request runs or after
        /// one fails, and CarregarMaisNoticias copies it into the list page.
        /// </summary>
        private List<FeedNoticias> _noticias;


        public ObservableCollection<FeedNoticias> FeedNoticias
        {
            get
            {
                return this._feedNoticias;
            }
            set
            {
                this._feedNoticias = value;
                this.RaisedPropertyChanged(() => this.FeedNoticias);
            }
        }

        public InicioInputModel BemVindo
        {
            get
            {
                return _bemVindo;

            }
            set
            {
                _bemVindo = value;
                this.RaisedPropertyChanged(() => this.BemVindo);
            }
        }

        public bool IsPullToRefreshBusy
        {
            get
            {
                return this._isPullToRefreshBusy;
            }
            set
            {
                this._isPullToRefreshBusy = value;
                this.RaisedPropertyChanged(() => this.IsPullToRefreshBusy);
            }
        }

        public FeedNoticias NoticiaSelecionada
        {
            get
            {
                return _noticiaSelcionada;
            }
            set
            {
                _noticiaSelcionada = value;

                // The item is acted on and the field is then cleared, so the notification below
                // carries null. The list deselects, and the same item can be tapped again.
                if (_noticiaSelcionada != null)
                {
                    this.CarregarPagina(_noticiaSelcionada);
                    _noticiaSelcionada = null;
                }
                this.RaisedPropertyChanged(() => this.NoticiaSelecionada);

            }
        }

        public ICommand AtualizarNoticiasCommand
        {
            get
            {
                // Commands are built on first read and cached. This command and
                // ForceRefreshCommand both run the same news reload.
                return _atualizarNoticiasCommand ?? (_atualizarNoticiasCommand = new Command(async () =>
                {
                    await CarregarNoticias();
                }));
            }
        }

        public ICommand ForceRefreshCommand
        {
            get
            {
                return _forceRefreshCommand ??
                       (_forceRefreshCommand = new Command(async () =>
                       {
                           await CarregarNoticias();
                       }));
            }
        }

        public ICommand MaisNoticiasCommand
        {
            get
            {
                return _maisNoticiasCommand ?? (_maisNoticiasCommand = new Command(async () =>
                {
                    await CarregarMaisNoticias();
                }));
            }
        }

        public InicioViewModel(ISMCNavigationService navigation,
                               IInstitucionalAppService institucionalAppService,
                               IInstitucionalMasterDataServices institucionalWebServices,
                               ISMCConnectivity connectivity)
            : base(navigation)
        {
            _institucionalAppService = institucionalAppService;
            _institucionalWebServices = institucionalWebServices;
            _connectivity = connectivity;
            // Sets state held by the helper every time this view model is constructed.
            TipoAplicacaoHelper.AplicacaoLogada = TipoAplicacao.ValsaZo;



            // Busy from construction, so the page shows loading and the more-news command does
            // nothing until OnAppearing finishes its first pass.
            this.IsBusy = true;
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();

            if (_connectivity.IsConnected)
            {

                this.IsBusy = true;
                // Institutional updates are processed before the welcome content and news are
                // read, and notification registration runs only after both.
                await _institucionalWebServices.ProcessarAtualizacoesInstitucionais(null);
                this.IsBusy = false;

                await CarregarInformacoes();

                await RegisterNotification();

            }
            else
            {
                // Offline path: the warning is shown first, then BemVindo is fetched without a
                // connectivity check. Because CarregarInformacoes loads only while BemVindo is
                // null, a later online appearance skips the news load.
                await this.Message.Show(this["SELLEZOAviso"], "Não é possível carregar as notícias. Verifique sua conexão com à internet.", this["SMCOK"]);
                this.IsBusy = false;
                BemVindo = await _institucionalAppService.RecuperarBemVindo();

            }

        }

        private async Task CarregarMaisNoticias()
        {
            // Taps while IsBusy is set are dropped, including the period before the first load
            // finishes.
            if (!this.IsBusy)
            {
                if (_connectivity.IsConnected)
                {
                    this.IsBusy = true;
                    await this.Navigation.PushAsync<IListaDeNoticiasPage, IListaDeNoticiasViewModel>((vm) =>
                    {
                        // The list page starts with the news already loaded here; _noticias is null
                        // when that load failed, and the page then shows what its own load brings.
                        if (_noticias != null)
                            vm.FeedNoticias = new ObservableCollection<FeedNoticias>(_noticias);
                    });
                }
                else
                {
                    await this.Message.Show(this["SELLEZOAviso"], "Não é possível carregar as notícias. Verifique sua conexão com à internet.", this["SMCOK"]);

                }

                // Reached after the push completes or after the offline warning, so the command
                // responds again.
                this.IsBusy = false;
            }
        }


        /// <summary>
        /// Registers the device for push notifications only when it is not registered, no token is
        /// known, or the stored registration does not match. Otherwise it does nothing.
        /// </summary>
        private async Task RegisterNotification()
        {

            //Verifica serviço de notificação
            if (!CommonProperties.IsFirebaseRegistered || CommonProperties.FirebaseToken == null || !CommonProperties.IsSameFirebaseRegistered)
            {

                var notificacoesService = IoC.InstitucionalApplicationModule.Container.Resolve<INotificacoesService>();
                var deviceInfo = IoC.InstitucionalApplicationModule.Container.Resolve<SELLEZO.Framework.Mobile.Core.Interfaces.ISMCDeviceInfo>();

                try
                {
                    // Runs the token helper's refresh handler, if one is set, before checking
                    // validity. Without a valid token, nothing is sent.
                    FirebaseTokenHelper.Refresh?.Invoke(null);
                    if (FirebaseTokenHelper.IsValid)
                    {
                        CommonProperties.TopicoCorrente = "/topics/NOTIFICACAO_ZENDEREN_MOBILE";

                        // General notifications follow the stored preference and SGA notifications
                        // are always off. The preference is set to true only once this call
                        // returns without error.
                        await notificacoesService.AtualizarNotificacoes(null, Notificacao.New(
                                                                                            CommonProperties.OSToken,
                                                                                            CommonProperties.FirebaseToken,
                                                                                            permiteNotificacoes: true,
                                                                                            notificacoesGerais: CommonProperties.ReceberNotificacoesInstitucional,
                                                                                            notificacoesSGA: false,
                                                                                            nomeDispositivo: deviceInfo.DeviceName));

                        CommonProperties.ReceberNotificacoesInstitucional = true;
                    }

                }
                catch (Exception e)
                {
                    // Any exception from the refresh or the service call ends here with an alert
                    // instead of escaping OnAppearing.
                    await this.Message.Show("Alerta", "Serviço de notificação indisponível, verifique sua conexão com à internet.", "Ok");
                }

            }

        }



        public async Task CarregarInformacoes()
        {
            if (_connectivity.IsConnected)
            {
                try
                {
                    // Loads only while BemVindo is null, so returning to the page fetches nothing.
                    // Reloading the news is left to the refresh commands.
                    if (BemVindo == null)
                    {
                        BemVindo = await _institucionalAppService.RecuperarBemVindo();
                        await CarregarNoticias();
                        AjustaLayoutListView?.Invoke();
                    }
                }
                catch (Exception e)
                {

                }
                finally
                {
                    // Cleared in finally whatever happens, but only on the online path; the
                    // offline branch of OnAppearing clears IsBusy itself.
                    this.IsBusy = false;
                }
            }
        }

        public async Task CarregarNoticias()
        {
            try
            {
                IsPullToRefreshBusy = true;
                // Both are cleared before the request. The list empties during a refresh and stays
                // empty, with _noticias null, if the request fails.
                FeedNoticias = null;
                _noticias = null;
                _noticias = await _institucionalAppService.RecuperarNoticias();
                // Also reset in finally, so a failed request clears IsPullToRefreshBusy too.
                IsPullToRefreshBusy = false;

                // A null result makes the ObservableCollection constructor throw
                // ArgumentNullException, which reaches the catch below and shows the same warning.
                FeedNoticias = new ObservableCollection<FeedNoticias>(_noticias);
            }
            catch (Exception e)
            {

                await this.Message.Show(this["SELLEZOAviso"], "Não foi possível recuperar novas notícias.", this["SMCOK"]);
            }
            finally
            {
                IsPullToRefreshBusy = false;
            }
        }


        private void CarregarPagina(FeedNoticias noticia)
        {
            // Not awaited, so the selection setter returns before the modal opens. A null item
            // gives a null Url.
            this.Navigation.PushModalAsync<IDetalheNoticiaInstitucionalPage, IDetalheNoticiaInstitucionalViewModel>(vm =>
            {
                vm.Url = new UrlWebViewSource() { Url = noticia?.Link };
            });
        }

    }
}
