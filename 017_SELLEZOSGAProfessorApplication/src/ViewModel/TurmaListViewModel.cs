/*
 * Lists the logged-in professor's classes for the app's current semester and year, sorted by
 * Codigo. The list loads on first appearance, reloads through the pull-to-refresh command, and
 * reloads again whenever an "AtualizarTurmas" message arrives. Selecting a class opens the
 * evaluation list page for it. IsBusy guards navigation, and IsPullToRefreshBusy drives the
 * refresh indicator.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;

namespace SELLEZO.SGAProfessor.Application.ViewModel
{
    public class TurmaListViewModel : SELLEZOBaseServiceViewModel, ITurmaListViewModel, INotifyPropertyChanged
    {
        private ObservableCollection<TurmaViewModel> _listaDeTurmas;

        /// <summary>
        /// RecuperaTurmas clears this flag on every exit, including failures, so the refresh
        /// spinner stops.
        /// </summary>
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
        
        public ObservableCollection<TurmaViewModel> ListaDeTurmas
        {
            get { return _listaDeTurmas; }
            set
            {
                _listaDeTurmas = value;
                RaisedPropertyChanged(() => ListaDeTurmas);
            }
        }

        private TurmaViewModel _turmaSelecionada;
        public TurmaViewModel TurmaSelecionada
        {
            get { return _turmaSelecionada; }
            set
            {
                _turmaSelecionada = value;

                // The notification raised below reports null, so the bound list shows no selected
                // row after the tap.
                if (_turmaSelecionada != null)
                {
                    // Precisa salvar em um variável, e depois alterar o atributo selecionado pra null
                    var turmaTemp = _turmaSelecionada;
                    _turmaSelecionada = null;

                    // NavigateTo is not awaited, so the setter returns at once; NavigateTo ignores
                    // the tap while IsBusy is true.
                    this.NavigateTo(turmaTemp).ConfigureAwait(false);
                }


                RaisedPropertyChanged(() => TurmaSelecionada);
            }
        }

        private readonly ITurmaAppService _turmaAppService;

        private readonly ISMCConnectivity _connectivity;

        /// <summary>
        /// IsBusy starts as true so the page opens in a loading state.
        /// </summary>
        public TurmaListViewModel(ISMCNavigationService navigation, ITurmaAppService turmaAppService, ISMCConnectivity connectivity) : base(navigation)
        {
            _turmaAppService = turmaAppService;
            IsBusy = true;
            _connectivity = connectivity;
        }

        /// <summary>
        /// IsBusy is set to false right after the load is queued, not after it finishes, because
        /// the queued lambda runs later on the main thread. RecuperaTurmas clears IsBusy again when
        /// it completes.
        /// </summary>
        public void OnAppearing()
        {
            try
            {
                IsBusy = true;
                base.OnAppearing();
                // The fetch runs only while the list is null or empty, so returning to the page
                // keeps the list already loaded.
                if (ListaDeTurmas == null || !ListaDeTurmas.Any())
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The message subscription is registered before the first fetch.
                        MessageCenter();
                        await RecuperaTurmas();
                    });
                }
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // This catch only covers the synchronous part; exceptions thrown inside the queued
                // lambda do not reach it.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
                });
            }
        }

        private ICommand forceRefreshCommand;
        public ICommand ForceRefreshCommand
        {
            get
            {
                // Passes true, which logs the refresh analytics event and forwards the refresh
                // flag to the service.
                return forceRefreshCommand ?? (forceRefreshCommand = new Command(async () => await RecuperaTurmas(true)));
            }
        }

        public void MessageCenter()
        {
            try
            {
                // Unsubscribing first keeps repeated OnAppearing calls from stacking handlers for
                // the same subscriber and message name, which are both "AtualizarTurmas".
                MessagingCenter.Unsubscribe<string>("AtualizarTurmas", "AtualizarTurmas");

                MessagingCenter.Subscribe<string>("AtualizarTurmas", "AtualizarTurmas", (sender) =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            // Unlike RecuperaTurmas, this handler skips token validation, passes
                            // no refresh flag, and does nothing silently when offline.
                            if (_connectivity.IsConnected)
                            {
                                var lista = await _turmaAppService.RecuperaTodasTurmasPorProfessor<TurmaViewModel>(
                                        ApplicationPropertiesProfessor.NumeroMatricula, ApplicationPropertiesProfessor.SemestreApp, ApplicationPropertiesProfessor.AnoApp);

                                if (lista != null)
                                {
                                    // A null result leaves the current list unchanged; otherwise
                                    // the list is replaced with the classes sorted ascending by
                                    // Codigo.
                                    ListaDeTurmas = ObservableCollectionFactory.Create(lista.OrderBy(p => p.Codigo));
                                }
                            }
                        }
                        catch (ServiceException ex)
                        {
                            // Service errors are passed to the server-message handler, and any
                            // other exception is absorbed.
                            ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, ex.Message);
                        }
                        catch
                        {
                        }
                    });
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs in this order: analytics event when refreshing, connectivity check, token
        /// validation, fetch. When offline, it shows the network-unavailable alert instead of
        /// fetching.
        /// </summary>
        public async Task RecuperaTurmas(bool pullRefresh = false)
        {
            try
            {
                if (pullRefresh)
                {
                    // Registra no Google Analytics a atualização das aulas pela aplicação
                    Xamarin.Forms.DependencyService.Get<SELLEZO.Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics>()
                                                   .TrackApplicationEvent("professor", "atualizar_aulas_button_click");
                }

                if (_connectivity.IsConnected)
                {

                    if (await ApplicationPropertiesProfessor.ValidarToken())
                    {
                        var lista = await _turmaAppService.RecuperaTodasTurmasPorProfessor<TurmaViewModel>(
                                        ApplicationPropertiesProfessor.NumeroMatricula,
                                        ApplicationPropertiesProfessor.SemestreApp,
                                        ApplicationPropertiesProfessor.AnoApp, pullRefresh);

                        if (lista != null)
                        {
                            ListaDeTurmas = ObservableCollectionFactory.Create(lista.OrderBy(p => p.Codigo));
                        }
                    }
                    else
                    {
                        // This throw jumps straight to the catch blocks, so the busy flags are not
                        // cleared by the lines after the if.
                        throw new UserInvalidException();
                    }
                }
                else
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                }

                IsPullToRefreshBusy = false;
                IsBusy = false;
            }
            catch (ServiceException ex)
            {
                ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, ex.Message);
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
            catch
            {
                IsPullToRefreshBusy = false;
            }
        }

        /// <summary>
        /// Virtual so subclasses can change the destination. The IsBusy check means rapid taps push
        /// at most one page at a time, and finally resets IsBusy even if navigation throws.
        /// </summary>
        public virtual async Task NavigateTo(TurmaViewModel turma)
        {
            if (!IsBusy)
            {
                try
                {
                    IsBusy = true;

                    // The chosen class is handed to the evaluation list view model before its page
                    // is shown.
                    await Navigation.PushAsync<IAvaliacaoListPage, IApuracaoListViewModel>(viewModel =>
                    {
                        viewModel.TurmaSelecionada = turma;
                    });
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }
    }
}
