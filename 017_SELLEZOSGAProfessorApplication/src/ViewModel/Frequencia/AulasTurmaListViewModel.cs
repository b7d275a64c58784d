/*
 * Lists the lessons of one class for attendance and opens the attendance screen for a tapped
 * lesson. A caller sets TurmaSelecionada and TurmaNomeDisciplina before the page shows.
 * OnAppearing then uses the shared static FrequenciaStatus and whether Items is empty to decide
 * whether to call CarregaAulasTurma. That method syncs the lessons through the frequency service
 * and stamps the server date on them, and the "AtualizarStatusDaAula" message triggers the same
 * reload. A tap goes through the SelectedItem setter, which checks a tap counter and the server
 * date before ChamarPaginaAulas pushes the next page with a copy of the lesson's fields.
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
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Exceptions;
using System;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Application.Enumerators;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    public class AulasTurmaListViewModel : SELLEZOBaseListViewModel<AulaFrequenciaViewModel>, IAulasTurmaListViewModel
    {

        private TurmaFrequenciaViewModel _turmaSelecionada;
        private IFrequenciaAppService _frequenciaAppService;
        private bool _exibirLista;
        private bool _todosPresentes;
        /// <summary>
        /// Counts taps since the last OnAppearing; the SelectedItem setter navigates only while it
        /// is 0, so further taps before the page reappears do nothing.
        /// </summary>
        private int _tapCounter = 0;
        private string _turmaNomeDisciplina;
        private ISMCConnectivity _connectivity;
        /// <summary>
        /// Server date from the last successful load; it stays DateTime.MinValue until then, so
        /// EhAulaFutura is true for any later start time and taps do not navigate yet.
        /// </summary>
        private DateTime _dataAtual;

        public TurmaFrequenciaViewModel TurmaSelecionada
        {
            get
            {
                return _turmaSelecionada;
            }
            set
            {
                // The view model is a singleton: another class drops the lessons of the previous
                // one, so OnAppearing loads this class's lessons.
                if (_turmaSelecionada?.Codigo != value?.Codigo)
                {
                    Items = ObservableCollectionFactory.Create<AulaFrequenciaViewModel>();
                }
                _turmaSelecionada = value;
                RaisedPropertyChanged(() => TurmaSelecionada);
            }
        }

        public bool ExibirLista
        {
            get
            {
                return _exibirLista;
            }
            set
            {
                _exibirLista = value;
                RaisedPropertyChanged(() => ExibirLista);
            }
        }

        public bool TodosPresentes
        {
            get
            {
                return _todosPresentes;
            }
            set
            {
                _todosPresentes = value;
                RaisedPropertyChanged(() => TodosPresentes);
            }
        }

        /// <summary>
        /// Static, so one value is shared by every instance. OnDisappearing resets it to None. With
        /// None, OnAppearing reloads only when Items is empty; with Executed it always reloads; any
        /// other value causes no reload.
        /// </summary>
        public static FrequenciaActionStatus FrequenciaStatus { get; set; }

        public override AulaFrequenciaViewModel SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            set
            {
                base.SelectedItem = value;
                // Navigation needs a non-null item, a nonzero CodigoProfessor, no earlier tap
                // since the page appeared, and a lesson that has started. Example: with _dataAtual
                // at 10:00 and a lesson starting at 10:30, the tap selects the item but stays on
                // this page.
                if (SelectedItem != null && SelectedItem.CodigoProfessor != 0 && _tapCounter == 0 && !EhAulaFutura())
                {
                    _tapCounter++;
                    ChamarPaginaAulas();
                }
            }
        }

        /// <summary>
        /// Verifica se é uma data futura da aula
        /// </summary>
        /// <returns></returns>
        private bool EhAulaFutura()
        {
            // Compares against the server date from CarregaAulasTurma, not the device clock; a
            // start time equal to that date counts as not future.
            return SelectedItem.DataHoraAulaInicio > _dataAtual;
        }

        public string TurmaNomeDisciplina
        {
            get { return _turmaNomeDisciplina; }
            set
            {
                _turmaNomeDisciplina = value;
                RaisedPropertyChanged(() => TurmaNomeDisciplina);
            }
        }

        public AulasTurmaListViewModel(ISMCNavigationService nav, IFrequenciaAppService frequenciaAppService, ISMCConnectivity connection) : base(nav)
        {
            ExibirLista = true;
            TodosPresentes = true;
            // Starts busy so the page shows the indicator until OnAppearing finishes, which clears
            // IsBusy on every path.
            IsBusy = true;
            _connectivity = connection;
            _frequenciaAppService = frequenciaAppService;
            // Subscribes at construction so status changes reload this list even before it first
            // appears.
            MessageCenter();
        }

        public async override void OnAppearing()
        {
            base.OnAppearing();

            if (FrequenciaStatus == FrequenciaActionStatus.None)
            {
                if (Items.Any() == false)
                {
                    IsBusy = true;
                    await CarregaAulasTurma();
                    IsBusy = false;
                }
            }
            else if (FrequenciaStatus == FrequenciaActionStatus.Executed)
            {
                IsBusy = true;
                await CarregaAulasTurma();
                IsBusy = false;
            }
            IsBusy = false;
            // Re-enables tap navigation each time the page shows again, for example after
            // returning from the attendance page.
            _tapCounter = 0;
        }

        public void MessageCenter()
        {
            // The subscriber key is the message string, not this instance, so unsubscribing first
            // leaves exactly one handler, bound to the most recently constructed view model.
            MessagingCenter.Unsubscribe<string>("AtualizarStatusDaAula", "AtualizarStatusDaAula");
            MessagingCenter.Subscribe<string>("AtualizarStatusDaAula", "AtualizarStatusDaAula", async (sender) =>
            {
                await CarregaAulasTurma();
            });
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Clears the status on leaving, so a later OnAppearing reloads only if the status is
            // set to Executed again or the list is empty.
            FrequenciaStatus = FrequenciaActionStatus.None;
        }

        private async Task CarregaAulasTurma()
        {
            try
            {
                // Sync runs before the server date request; if either throws, Items is left as it
                // was. If aulas is null, _dataAtual still updates but Items and the static
                // DataAtual do not.
                var aulas = await _frequenciaAppService.SincronizarAulasDaTurma(_turmaSelecionada.Codigo);
                _dataAtual = await _frequenciaAppService.BuscarDataDoServidor();
                if (aulas != null)
                {
                    // Sets the static date shared by all lesson items before the new collection is
                    // built from them.
                    AulaFrequenciaViewModel.DataAtual = _dataAtual;
                    Items = ObservableCollectionFactory.Create<AulaFrequenciaViewModel>(aulas);
                }
                IsBusy = false;
            }
            catch (ServiceException exception)
            {
                await Message.Show(this["SELLEZOAviso"], exception.Message, "OK");
                IsBusy = false;
                return;
            }
            catch (UserInvalidException exception)
            {
                await Message.Show("Aviso", exception.Message, "OK");
                // An invalid user ends the session: KeepConnected is turned off and the main page
                // is replaced by the login page, discarding the navigation stack.
                ApplicationPropertiesProfessor.KeepConnected = false;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginPage()) { BarTextColor = Color.White };
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void ChamarPaginaAulas()
        {
            // The lambda configures the new page's view model; if SelectedItem is null by then,
            // the page opens without AulaFrequenciaApuracao set.
            await Navigation.PushAsync<IApuracaoFrequenciaListPage, IApuracaoFrequenciaListViewModel>(vm =>
            {
                if (SelectedItem != null)
                {
                    vm.TurmaNomeDisciplina = TurmaNomeDisciplina;
                    var model = new AulaFrequenciaApuracaoViewModel
                    {
                        SeqTurma = SelectedItem.SeqTurma,
                        SeqAula = SelectedItem.SeqAula,
                        CodigoProfessor = SelectedItem.CodigoProfessor,
                        DataAula = SelectedItem.DataAula,
                        DataLimiteChamada = SelectedItem.DataLimiteChamada,
                        DescricaoAula = SelectedItem.DescricaoAula,
                        HoraAula = SelectedItem.HoraAula,
                        LocalAula = SelectedItem.LocalAula,
                        LocalFolhaPonto = SelectedItem.LocalFolhaPonto,
                        PermiteEncerrarChamada = SelectedItem.PermiteEncerrarChamada,
                        PermiteLancamentoFrequencia = SelectedItem.PermiteLancamentoFrequencia,
                        SituacaoExecucaoAula = SelectedItem.SituacaoExecucaoAula,
                        EhExibirLista = ExibirLista,
                        EhTodosPresentes = TodosPresentes                        
                    };

                    vm.AulaFrequenciaApuracao = model;
                }

            });
        }
    }
}
