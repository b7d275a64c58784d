/*
 * Shows the professor's classes for attendance and keeps them in step with the server. On
 * appearing it loads the list through BuscarTurmasFrequencia when Items is empty, offers a full
 * resync once per calendar day, and reloads again if the "AtualizarTurmasFrequencia" message
 * arrived since the last load. CarregaTurmasProfessor is the resync path used by the daily prompt
 * and by both commands. It checks connectivity and asks before going on when local attendance
 * exists. ProcessarInformacoes then either runs the master-data load or fetches the last seven
 * days of attendance, and reloads the list on success. Tapping a class pushes the lesson list page
 * for it.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Service;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.MasterData;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SELLEZO.SGAProfessor.Application.Page;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    public class FrequenciaTurmaListViewModel : SELLEZOBaseListViewModel<TurmaFrequenciaViewModel>, IFrequenciaTurmaListViewModel, INavigationFromPush, IPushCompletedTask
    {
        private TurmaFrequenciaViewModel _selectedItem;
        private IFrequenciaAppService _turmaFrequenciaAppService;
        private ICommand _forceRefreshCommand;
        private bool _paginaCarregada = false;
        private bool _isPullToRefreshBusy;
        /// <summary>
        /// Counts taps since the last OnAppearing; only the first one pushes the lesson page.
        /// </summary>
        private int _tapCounter = 0;
        private ISMCConnectivity _connectivity;
        private ICommand _atualizarAulasCommand;
        /// <summary>
        /// Set by the message handler and cleared at the start of each BuscarTurmasFrequencia;
        /// OnAppearing reloads while it is true.
        /// </summary>
        private bool _recarregarDados = false;
        private string _textoActivityIndicator = "Aguarde....";
        public override TurmaFrequenciaViewModel SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            set
            {
                _selectedItem = value;
                RaisedPropertyChanged(() => SelectedItem);
                
                // Taps are ignored while IsBusy and for items whose Codigo is 0. The first counted
                // tap navigates; taps 2, 3 and so on only raise the counter until OnAppearing
                // resets it.
                if (_selectedItem != null &&
                    _selectedItem.Codigo != 0 &&
                    IsBusy == false)
                {
                    _tapCounter++;
                    if (_tapCounter == 1)
                        ChamarPaginaAulas();
                }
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

        public string TextoActivityIndicator
        {
            get { return _textoActivityIndicator; }
            set
            {
                _textoActivityIndicator = value;
                RaisedPropertyChanged(() => TextoActivityIndicator);
            }
        }

        /// <summary>
        /// Status de navegação para notificações
        /// </summary>
        public bool IsCompletedTask { get; set;}

        /// <summary>
        /// Status de navegação para notificações
        /// </summary>
        public bool IsCanceled { get; set;}

        public bool TurmasNaoEncontradas
        {
            // True only when Items is non-null, empty and no load is running; a null Items
            // compares unequal to 0, giving false. BuscarTurmasFrequencia raises this explicitly
            // because it depends on other properties.
            get { return (this.Items?.Count == 0 && !this.IsBusy); }
        }

        public FrequenciaTurmaListViewModel(ISMCNavigationService nav, IFrequenciaAppService turmaFrequenciaAppService, ISMCConnectivity connectivity) : base(nav)
        {
            _turmaFrequenciaAppService = turmaFrequenciaAppService;
            _connectivity = connectivity;
        }

        /// <summary>
        /// Comando usado para pull refresh
        /// </summary>
        public ICommand AtualizarAulasCommand
        {
            // Created on first read and then cached; both commands run the same resync as the
            // daily prompt.
            get { return _atualizarAulasCommand ?? (_atualizarAulasCommand = new Command(async () => await CarregaTurmasProfessor())); }
        }

        /// <summary>
        /// Comando usado para pull refresh
        /// </summary>
        public ICommand ForceRefreshCommand
        {
            get { return _forceRefreshCommand ?? (_forceRefreshCommand = new Command(async () => await CarregaTurmasProfessor())); }
        }

        public async override void OnAppearing()
        {
            // An empty list marks the first load: this subscribes to the reload message and
            // fetches classes. A ServiceException, whose message BuscarTurmasFrequencia already
            // handled, is caught here only to clear busy.
            if (Items.Any() == false)
            {              
                MessageCenter();
                // Starts from an empty collection, so if the service returns null the list stays
                // empty and TurmasNaoEncontradas can become true.
                Items = new ObservableCollection<TurmaFrequenciaViewModel>();
                try
                {
                    await BuscarTurmasFrequencia();
                }
                catch (ServiceException)
                {
                    IsBusy = false;
                }
                IsPullToRefreshBusy = false;
            }

            //Caso for um novo dia solicitar a atualização
            if (ApplicationPropertiesProfessor.DataUltimoSincronismo != DateTime.Now.Date.ToString())
            {
                // The stored value is updated before the answer is used, so the prompt appears at
                // most once per day whatever the user answers. Example: if yesterday's date is
                // stored, the prompt shows and today's date is saved.
                var result =  await Message.Show(this["SELLEZOAviso"], "Deseja atualizar suas aulas?", "Sim", "Não");
                ApplicationPropertiesProfessor.DataUltimoSincronismo = DateTime.Now.Date.ToString();

                if (result) await CarregaTurmasProfessor();
            }

           // Reset after the prompt and any resync so a tap works again after returning from the
           // lesson page.
           _tapCounter = 0;
           // Applies a reload requested by the message since the last load, whether or not the
           // first-load branch already ran on this appearance.
           if (_recarregarDados)
           {
               try
               {
                   await BuscarTurmasFrequencia();
               }
               catch (ServiceException)
               {
                   IsBusy = false;
               }
           }

        }
        private async void ChamarPaginaAulas()
        {
            await Navigation.PushAsync<IAulasTurmaListPage, IAulasTurmaListViewModel>(vm =>
            {               
                // Uses the _selectedItem field written by the SelectedItem setter.
                vm.TurmaSelecionada = _selectedItem;
                vm.TurmaNomeDisciplina  = _selectedItem.TurmaNomeDisciplina;
            });
        }
        
        public void MessageCenter ()
        {
            // The handler only sets a flag; the reload is deferred to the next OnAppearing.
            MessagingCenter.Subscribe<string>("AtualizarTurmasFrequencia", "AtualizarTurmasFrequencia", (sender) =>
           {
               _recarregarDados = true;
           });
        }
        /// <summary>
        /// Buscar TurmasFrequencia APP message 
        /// </summary>
        /// <returns></returns>
        public async Task BuscarTurmasFrequencia()
        {
            try
            {
                IsBusy = true;
                // Cleared before the service call, so a message arriving while the load runs still
                // triggers another reload later.
                _recarregarDados = false;

                var turmas = await _turmaFrequenciaAppService.BuscarTurmasFrequencia();

                // A null result leaves Items as it was.
                if (turmas != null)
                {
                    Items = ObservableCollectionFactory.Create<TurmaFrequenciaViewModel>(turmas);
                }

                _paginaCarregada = true;
                IsBusy = false;
                RaisedPropertyChanged(() => TurmasNaoEncontradas);
            }
            catch (UserInvalidException exception)
            {
                await Message.Show("Aviso", exception.Message, "OK");
                ApplicationPropertiesProfessor.KeepConnected = false;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginPage()) { BarTextColor = Color.White };           
            }
            catch (ServiceException exception)
            {
                // After the server message is handled, the exception is rethrown with IsBusy still
                // true, leaving the callers' catch blocks to clear it.
                Helpers.ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, exception.Message);
                throw exception;
            }
            catch
            {
                // Any other failure clears the busy state and shows a connectivity message.
                IsPullToRefreshBusy = false;
                IsBusy = false;
                await Message.Show("Erro", "Ocorreu um erro ao recuperar turmas para apuraçao de frequência. " +
                                          "Verifique sua conexão com a internet e tente novamente.", "OK");
            }
        }

        public async Task CarregaTurmasProfessor()
        {
            try
            {
                IsBusy = true;
                IsPullToRefreshBusy = false;

                // Offline, the resync only shows a message; nothing is fetched.
                if (_connectivity.IsConnected)
                {
                    // With locally saved attendance, the user must confirm before the resync runs;
                    // declining ends without fetching.
                    if (await _turmaFrequenciaAppService.ExistemItensLocais())
                    {
                        var result = await Message.Show(
                                                    this["SELLEZOAviso"],
                                                    "Existe(m) apuração(ões) de frequência salva(s) apenas localmente. Você deve salvar o lançamento de frequência novamente para enviar as informações. Você confirma as atualizações, descartando as informações salvas apenas localmente no dispositivo?",
                                                     this["SMCOK"],
                                                    "cancelar");

                        if (result)
                        {
                            await ProcessarInformacoes();
                        }
                    }
                    else
                    {
                        await ProcessarInformacoes();
                    }
                }
                else
                {
                    await Message.Show(
                                    this["SELLEZOAviso"],
                                    "Funcionalidade disponível somente online. Verifique sua conexão com a internet.",
                                    this["SMCOK"]);
                    IsPullToRefreshBusy = false;
                    IsBusy = false;
                }                  
            }
            catch
            {
                // Swallows any failure from ProcessarInformacoes, including the rethrown
                // ServiceException. The busy flags are then cleared on every path below.
                IsPullToRefreshBusy = false;
                IsBusy = false;
            }
            IsPullToRefreshBusy = false;
            IsBusy = false;
        }

        public async Task ProcessarInformacoes()
        {
            try
            {
                TextoActivityIndicator = "Buscando dados..."; 
                // A failed token check throws UserInvalidException, which the handler below turns
                // into a logout to the login page.
                if (await ApplicationPropertiesProfessor.ValidarToken())
                {
                    // Until the master data has finished, a full master-data load runs with the
                    // token and the decrypted user name, and the list reloads only if it returns
                    // true.
                    if (!ApplicationPropertiesProfessor.DadosMestreFinalizado)
                    {
                        var proccess = await SELLEZOIocContainer.Current.Resolve<IEngineMasterData>().ProcessaDadosMestre(ApplicationPropertiesProfessor.Token, SELLEZO.Framework.Security.Portable.SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.UserName));

                        if (proccess)
                        {
                            await BuscarTurmasFrequencia();
                        }
                    }
                    else
                    {
                        var dataServidor = await _turmaFrequenciaAppService.BuscarDataDoServidor();
                        // Otherwise attendance is fetched from seven days before the server date,
                        // so a server date D gives D minus 7 days. int.Parse throws
                        // FormatException on a non-numeric NumeroMatricula; that reaches the
                        // catch-all in CarregaTurmasProfessor.
                        var frequenciaAtualizada = await SELLEZOIocContainer.Current.Create<IEngineMasterData>().BuscarDadosFrequencia(int.Parse(ApplicationPropertiesProfessor.NumeroMatricula), dataServidor.AddDays(-7));

                        if (frequenciaAtualizada)
                        {
                            await BuscarTurmasFrequencia();
                        }
                    }
                }
                else
                {
                    throw new UserInvalidException();
                }
            }
            catch (ServiceException exception)
            {
                Helpers.ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, exception.Message);
                throw exception;
            }
            catch (UserInvalidException exception)
            {
                await Message.Show("Aviso", exception.Message, "OK");
                ApplicationPropertiesProfessor.KeepConnected = false;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginPage()) { BarTextColor = Color.White };
            }
        }
        #region NavigationPush

        /// <summary>
        /// The push navigation members complete at once without doing anything.
        /// </summary>
        public async Task NavigateFromPushTo(object parameter)
        {
            await Task.FromResult(0);
        }

        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            await Task.FromResult(0);
        }
        #endregion

        public async Task LoadSource()
        {
            await Task.FromResult(0);
        }
    }
}
