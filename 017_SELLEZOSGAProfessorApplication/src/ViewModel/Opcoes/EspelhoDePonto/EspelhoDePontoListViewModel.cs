/*
 * List view model that loads, from the professor service, the months the user may view and, when
 * one is chosen, opens a page for that month as a modal. Loading runs on first appearance and
 * again on pull to refresh; opening starts from the SelectedItem setter as a task that is not
 * awaited. Both paths require connectivity and a valid token, show any failure in an alert instead
 * of throwing, and reset their busy or guard state in finally. The _abrindoEspelho flag joins the
 * two: the setter reads it, and AbrirEspelhoDePonto sets and clears it.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Factory;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Pages.Opcoes.EspelhoDePonto;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Opcoes.EspelhoDePonto
{
    /// <summary>
    /// Meses com espelho de ponto liberado para o professor; escolher um mês abre o PDF do
    /// espelho daquele mês.
    /// </summary>
    public class EspelhoDePontoListViewModel : SELLEZOBaseListViewModel<EspelhoDePontoFiltroViewModel>, IEspelhoDePontoListViewModel
    {
        #region [ Constantes ]

        /// <summary>
        /// PDF do espelho de ponto de um mês: {0} ano, {1} mês. O token segue no parâmetro
        /// sellezo_token2, como nos demais endereços abertos fora do cliente HTTP.
        /// </summary>
        private const string UrlEspelhoDePonto = "https://academico.example/Mobile.WebApi/v4/professor/EspelhoDePonto/{0}/{1}?sellezo_token2={2}";

        #endregion

        #region [ Field ]

        private readonly IProfessorService _professorService;

        private readonly ISMCConnectivity _connectivity;

        private ICommand _recarregarEspelhoDePontoCommand;

        private bool _isPullToRefreshBusy;

        /// <summary>
        /// True from the start of AbrirEspelhoDePonto until its finally block, and set before that
        /// method's first await, so a selection made while a month is opening is dropped by the
        /// setter.
        /// </summary>
        private bool _abrindoEspelho;

        #endregion

        #region [ Construtores ]

        public EspelhoDePontoListViewModel(ISMCNavigationService navigation, IProfessorService professorService, ISMCConnectivity connectivity)
            : base(navigation)
        {
            _professorService = professorService;
            _connectivity = connectivity;
            // Writes the base property directly, bypassing the override below.
            base.SelectedItem = null;
        }

        #endregion

        #region [ Getter & Setter ]

        public bool IsPullToRefreshBusy
        {
            get { return _isPullToRefreshBusy; }
            set
            {
                _isPullToRefreshBusy = value;
                RaisedPropertyChanged(() => IsPullToRefreshBusy);
            }
        }

        /// <summary>
        /// Escolher um mês abre o seu espelho; a seleção é limpa para o mesmo mês poder ser
        /// escolhido de novo. Um segundo toque enquanto o espelho abre é ignorado. Um
        /// mês sem ano (a linha vazia que a base cria) não abre nada.
        /// </summary>
        public override EspelhoDePontoFiltroViewModel SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                base.SelectedItem = value;

                // When this check rejects a value, the selection is kept, because only the finally
                // block in AbrirEspelhoDePonto clears it.
                if (value != null && value.Ano != 0 && !_abrindoEspelho)
                {
                    // Not awaited: the setter returns at once, and the open, its alerts and the
                    // clearing of the selection happen later in the task.
                    AbrirEspelhoDePonto(value).ConfigureAwait(false);
                }
            }
        }

        public ICommand RecarregarEspelhoDePontoCommand
        {
            get
            {
                // Created on first read and then reused, so every binding gets the same command
                // instance.
                return _recarregarEspelhoDePontoCommand ?? (_recarregarEspelhoDePontoCommand = new Command(async () => await CarregarEspelhosDePonto()));
            }
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// async void because it overrides a void method; CarregarEspelhosDePonto catches its own
        /// exceptions and shows them as alerts.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            // Loads only when the list is null or empty, so coming back keeps the earlier months
            // and fetching new ones needs a refresh. A load that found nothing leaves an empty
            // list, so the next appearance tries again.
            if (Items == null || !Items.Any())
            {
                await CarregarEspelhosDePonto();
            }
        }

        /// <summary>
        /// Busca no servidor os meses liberados; só funciona online.
        /// </summary>
        private async Task CarregarEspelhosDePonto()
        {
            try
            {
                IsBusy = true;

                // When offline this alerts and returns early, and the finally block still clears
                // both busy flags, so the refresh indicator stops.
                if (!_connectivity.IsConnected)
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    return;
                }

                // A failed token check throws so that it follows the same path as other failures:
                // the catch shows the exception's message in the alert.
                if (!await ApplicationPropertiesProfessor.ValidarToken())
                {
                    throw new UserInvalidException();
                }

                var espelhos = await _professorService.BuscarPontosAutorizados(ApplicationPropertiesProfessor.Token);

                // A null response becomes an empty collection; otherwise only months with
                // Disponivel set are kept, and Items is replaced as a whole. Example: three months
                // returned, one with Disponivel false, leave two in the list.
                Items = espelhos == null
                    ? new ObservableCollection<EspelhoDePontoFiltroViewModel>()
                    : espelhos.Where(p => p.Disponivel).ToList().ToViewModelCollection();
            }
            catch (Exception ex)
            {
                await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
            }
            finally
            {
                // Cleared on every exit, including the offline return and errors.
                IsPullToRefreshBusy = false;
                IsBusy = false;
            }
        }

        private async Task AbrirEspelhoDePonto(EspelhoDePontoFiltroViewModel espelho)
        {
            try
            {
                _abrindoEspelho = true;

                if (!_connectivity.IsConnected)
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    return;
                }

                if (!await ApplicationPropertiesProfessor.ValidarToken())
                {
                    throw new UserInvalidException();
                }

                // Ano fills {0} and Mes fills {1}; the token fills {2} after Uri.EscapeDataString,
                // so characters such as '+', '/' or '=' in it do not break the query string.
                var url = string.Format(UrlEspelhoDePonto, espelho.Ano, espelho.Mes, Uri.EscapeDataString(ApplicationPropertiesProfessor.Token));

                // Pushed as a modal on the application's main page, not through the injected
                // navigation service, with the built address passed to the page's constructor.
                await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new EspelhoDePontoPage(url));
            }
            catch (Exception ex)
            {
                await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
            }
            finally
            {
                // Runs whatever the outcome. Writing base.SelectedItem skips the override's check,
                // and clearing _abrindoEspelho afterwards lets the next selection open again.
                base.SelectedItem = null;
                _abrindoEspelho = false;
            }
        }

        #endregion
    }
}
