/*
 * Shows the totals of the parcels selected on the list page and, on request, opens an external
 * payment page. The list page supplies ParcelasSelecionadas; OnAppearing then reads the maximum
 * instalment counts, sums credit, debit and boleto values, and raises change notifications for the
 * computed text properties. EnviarParaPagamentoCommand renews the token, asks the service for the
 * payment URL and opens it outside the app. IsBusy links the two: it is never cleared after the
 * payment call, so when the page appears again it pops two pages.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Factory.Graduacao;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class ResumoNegociacaoViewModel : SELLEZOBaseListViewModel<ParcelaNegociacaoViewModel>, IResumoNegociacaoViewModel
    {
        #region [ Serviços ]

        private readonly ISMCNavigationService _navigation;
        private readonly ISMCConnectivity _connection;
        private readonly IDadosFinanceirosService _dadosFinanceirosService;

        #endregion

        #region [ Propriedades ]
        private ICommand _enviarParaPagamentoCommand;

        private decimal _totalValorCredito;
        private decimal _totalValorDebito;
        private decimal _totalValorBoleto;
        private int _maxParcelasCredito;
        private int _maxParcelasBoleto;

        public string TotalValorCredito
        {
            get
            {
                // N2 formats two decimals in the current culture; for example, 150 with a limit of
                // 3 gives "R$ 150,00 em até 3x." under pt-BR, and a limit of 0 leaves only the
                // amount.
                return $"R$ {_totalValorCredito:N2}" + ((_maxParcelasCredito != 0) ? $" em até {_maxParcelasCredito}x." : string.Empty);
            }
        }
        public string TotalValorBoleto
        {
            get
            {
                return $"R$ {_totalValorBoleto:N2}" + ((_maxParcelasBoleto != 0) ? $" em até {_maxParcelasBoleto}x." : string.Empty);
            }
        }
        public string TotalValorDebito
        {
            get
            {
                return $"R$ {_totalValorDebito:N2}";
            }
        }

        public ObservableCollection<ParcelaNegociacaoViewModel> ParcelasSelecionadas { get; set; }

        public ICommand EnviarParaPagamentoCommand
        {
            get
            {
                // Created once and cached; its predicate reports it unavailable whenever IsBusy is
                // true at the moment it is queried.
                return _enviarParaPagamentoCommand ?? (_enviarParaPagamentoCommand = new Command(async () =>
                {
                    await NavegarParaPaginaExternaDePagamento();
                }, () => !IsBusy));
            }
        }

        public bool PossuiValorBoleto
        {
            get
            {
                // True only when the boleto sum is above zero, so a zero total hides the boleto
                // option.
                return _totalValorBoleto > decimal.Zero;
            }
        }
        #endregion

        #region Construtor 

        public ResumoNegociacaoViewModel(ISMCNavigationService navigation, ISMCConnectivity connection, IDadosFinanceirosService dadosFinanceirosService) : base(navigation)
        {
            _navigation = navigation;
            _connection = connection;
            _dadosFinanceirosService = dadosFinanceirosService;
        }

        #endregion

        #region Metodos Genericos

        /// <summary>
        /// The order matters: counts and sums must be set before the notifications so the bound
        /// text reads the new values.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            VerificarNavegacaoPaginaPagamento();
            BuscarNumeroParcelasBoletoECredito();
            CalculaValoresTotais();
            NotificaPropriedadesAlteradas();
        }

        private void VerificarNavegacaoPaginaPagamento()
        {
            // IsBusy can still be true here only when NavegarParaPaginaExternaDePagamento already
            // ran, which never resets it; the two pops are not awaited, so the rest of OnAppearing
            // still runs.
            if (!IsBusy)
                return;

            Navigation.PopAsync(false);
            Navigation.PopAsync(false);
        }

        private void BuscarNumeroParcelasBoletoECredito()
        {
            // Requires ParcelasSelecionadas to hold at least one item; both limits are taken from
            // the first selected parcel only.
            _maxParcelasBoleto = ParcelasSelecionadas.FirstOrDefault().QuantidadeMaximaParcelasBoleto;
            _maxParcelasCredito = ParcelasSelecionadas.FirstOrDefault().QuantiadeMaximaParcelasCredito;
        }

        private void CalculaValoresTotais()
        {
            // Each total is the plain sum over all selected parcels, recomputed every time the
            // page appears.
            _totalValorCredito = ParcelasSelecionadas.Sum(c => c.ValorCredito);
            _totalValorDebito = ParcelasSelecionadas.Sum(c => c.ValorDebito);
            _totalValorBoleto = ParcelasSelecionadas.Sum(c => c.ValorBoleto);
        }

        /// <summary>
        /// Needed because the totals are read-only computed properties with no setters that would
        /// raise change notifications.
        /// </summary>
        private void NotificaPropriedadesAlteradas()
        {
            RaisedPropertyChanged(() => ParcelasSelecionadas);
            RaisedPropertyChanged(() => PossuiValorBoleto);
            RaisedPropertyChanged(() => TotalValorBoleto);
            RaisedPropertyChanged(() => TotalValorCredito);
            RaisedPropertyChanged(() => TotalValorDebito);
        }

        #endregion

        #region[ Tratamento Opcoes ]

        private async Task NavegarParaPaginaExternaDePagamento()
        {
            try
            {
                // The guard also makes the command's can-execute predicate false from here on.
                if (IsBusy)
                {
                    return;
                }
                IsBusy = true;

                ApplicationAlunoProperties.TokenAluno = TokenHelper.Renew(
                            ApplicationAlunoProperties.Origem == ((int)Origem.WEB_APP).ToString() ?
                            ApplicationAlunoProperties.SeqVinculo :
                            ApplicationAlunoProperties.UserNameAluno
                            , ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);

                // The service returns the URL that is passed straight to the platform launcher
                // after the notice.
                var urlPagamento = await _dadosFinanceirosService.EfetivarPagamento(ApplicationAlunoProperties.TokenAluno);

                await Message.Show("Aviso", "Para efetuar o pagamento, você será direcionado para fora do aplicativo.", "OK");
                // IsBusy stays true after this point, because this method has no finally block.
                await Xamarin.Essentials.Launcher.OpenAsync(urlPagamento);
            }
            catch (UsuarioInvalidoException ex)
            {
                await Message.Show("Aviso",
                ex.Message,
                "OK");

                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;

                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage()) { BarTextColor = Color.White };
                return;
            }
            catch (AlunoServiceErrorException ex)
            {
                await Message.Show("Aviso",
                    ex.Message,
                    "OK");
                await Navigation.PopAsync(false);

                return;
            }
            catch (Exception ex)
            {
                await Message.Show("Aviso",
                    ex.Message,
                    "OK");
                await Navigation.PopAsync(false);

                return;
            }
        }

        #endregion
    }
}
