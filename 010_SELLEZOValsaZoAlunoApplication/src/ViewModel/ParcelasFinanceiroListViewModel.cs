/*
 * Lists the student's open payment instalments. Each time the page appears it checks connectivity,
 * fetches instalment data with a renewed token, and maps the instalments of the first returned
 * record into view models in Items, sorted by due date. One loader guarded by IsBusy serves
 * appearing, pull-to-refresh, push notifications and LoadSource. Service errors lead to logout, to
 * leaving the page or to a message. Tapping an instalment opens its slip details, depending on a
 * tap counter and the slip's situation. Two commands log an analytics event, fetch an external
 * address for cancelling slip delivery or for renegotiating by card, and open it in the browser.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.Model;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro;
using SELLEZO.ValsaZo.Aluno.Services;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class ParcelasFinanceiroListViewModel : SELLEZOBaseListViewModel<ParcelaFinanceiroViewModel>, IParcelasFinanceiroListViewModel, INavigationFromPush
    {
        #region [ VARIAVEIS GLOBAIS ]
        protected IDadosFinanceirosService _dadosFinanceirosService;
        private ObservableCollection<SELLEZOObservableGroupCollection<string, ParcelaFinanceiroViewModel>> _calendarioItems;
        private bool _isPullToRefreshBusy;
        private ICommand _forceToRefreshCommand;
        private ICommand _recuperarUrlDeCancelamentoCommand;
        private ICommand _recuperarUrlDeRenegociacaoParcelaComCartaoCommand;
        private bool _isParcelaEmAtraso;
        private bool _NaoHaItems;
        private ISMCConnectivity _connection;

        #endregion

        #region [ Propriedades ]
        public IList<ParcelaFinanceiroViewModel> ViewmodelCollection { get; set; }

        /// <summary>
        /// Read from the app configuration on every get; because it is virtual, a subclass may
        /// return another item.
        /// </summary>
        public virtual ItemConfiguracao ItemCancelamento
        {
            get { return ConfiguracaoAppProperties.RecuperarItemConfiguracao(PropertiesApp.TypeEnum.TypeConfiguracao.CancelarEnvioBoleto); }
        }
        /// <summary>
        /// Backed by the _isParcelaEmAtraso field. Only set to true in this class, when any
        /// instalment's payment limit falls before today's date.
        /// </summary>
        public bool IsParcelaEmAberto
        {
            get { return _isParcelaEmAtraso; }
            set
            {
                _isParcelaEmAtraso = value;
                RaisedPropertyChanged(() => IsParcelaEmAberto);
            }
        }

        public bool NaoHaItems
        {
            get { return _NaoHaItems; }
            set
            {
                _NaoHaItems = value;
                RaisedPropertyChanged(() => NaoHaItems);
            }
        }
        public ObservableCollection<SELLEZOObservableGroupCollection<string, ParcelaFinanceiroViewModel>> ParcelasItems
        {
            get { return this._calendarioItems; }
            set
            {
                this._calendarioItems = value;
                this.RaisedPropertyChanged(() => this.ParcelasItems);
            }
        }
        #endregion

        #region Constructors
        public ParcelasFinanceiroListViewModel(ISMCNavigationService navigation, IDadosFinanceirosService dadosFinanceirosService, IUrlAplicativoService urlapplicationService, ISMCConnectivity connection)
            : base(navigation)
        {
            _dadosFinanceirosService = dadosFinanceirosService;
            _urlapplicationService = urlapplicationService;
            _connection = connection;
        }
        #endregion
        #region Comandos

        #region Propriedades
        private ParcelaFinanceiroViewModel _selectedItem;
        /// <summary>
        /// One counter covers all items. Starting at 0, a tap on instalment 2 with
        /// SeqSituacaoTitulo 1 raises it to 1 and opens the details. The next tap on any valid
        /// instalment makes it 2, resets it to 0 and opens nothing. The tap after that opens again.
        /// A tap on an item with SeqSituacaoTitulo 3 resets the counter without opening. Items with
        /// NumeroParcela 0 or less leave the counter untouched.
        /// </summary>
        public override ParcelaFinanceiroViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                if (_selectedItem != null && _selectedItem.NumeroParcela > 0)
                {
                    _tapCounter++;
                    if (_tapCounter == 1 && _selectedItem.SeqSituacaoTitulo != 3)
                    {
                        NavigateToDetalheBoleto();
                    }
                    else
                    {
                        _tapCounter = 0;
                    }
                }
                // The selection is cleared and the change raised, so the list shows no selected
                // row and a repeat tap on the same row sets the property again.
                _selectedItem = null;
                RaisedPropertyChanged(() => SelectedItem);
            }
        }
        #endregion
        public bool IsPullToRefreshBusy
        {
            get { return _isPullToRefreshBusy; }
            set
            {
                _isPullToRefreshBusy = value;
                RaisedPropertyChanged(() => IsPullToRefreshBusy);
            }
        }



        #endregion [ Post Comandos ]

        #region Servico Comando
        private IUrlAplicativoService _urlapplicationService;

        public ICommand RecuperarUrlDeRenegociacaoParcelaComCartaoCommand
        {
            get
            {
                // Created on first read and cached. The async lambda returns at its first await,
                // so the command's Execute does not wait for the browser.
                return _recuperarUrlDeRenegociacaoParcelaComCartaoCommand ?? (_recuperarUrlDeRenegociacaoParcelaComCartaoCommand = new Command(async () => await AbriregociacaoCartaoCreditoDebito()));
            }
        }

        public ICommand RecuperarUrlDeCancelamentoCommand
        {
            get
            {
                return _recuperarUrlDeCancelamentoCommand ?? (_recuperarUrlDeCancelamentoCommand = new Command(async () => await AbrirUrlCancelamentoCorreios()));
            }
        }
        public ICommand ForceToRefreshCommand
        {
            get
            {
                // Backs pull-to-refresh; while a load is running, the IsBusy guard makes it return
                // at once.
                return _forceToRefreshCommand ?? (_forceToRefreshCommand = new Command(async () => await PreencherListaDeParcelas()));
            }
        }

        private async Task AbrirUrlCancelamentoCorreios()
        {
            // The event is logged before the try, so it is recorded even when fetching the address
            // fails.
            DependencyService.Get<ISMCGoogleAnalytics>().TrackApplicationEventAluno("cancelamento_boleto");

            try
            {
                // The token comes from the stored credentials and Origem, and Origem is also
                // passed to the service.
                var token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);

                var urlregociar = await _urlapplicationService.RecuperarUrlCancelarFormaDeEnvioDoBoleto(token, ApplicationAlunoProperties.Origem);
                // Device.OpenUri hands the address to the system browser. new Uri throws on a relative
                // or empty string, and the catch below reports it.
                Device.OpenUri(new Uri(urlregociar));
            }
            catch (Exception ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
        }

        private async Task AbriregociacaoCartaoCreditoDebito()
        {
            DependencyService.Get<ISMCGoogleAnalytics>().TrackApplicationEventAluno("renegociacao_com_cartao");

            try
            {
                var token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);

                // The service gets the literal "1" here, not the stored Origem used for the token.
                var url = await _urlapplicationService.RecuperarNegociacaoDeParcelasComCartao(token, "1");

                //Abre no navegador!!
                Device.OpenUri(new Uri(url));
            }
            catch (Exception ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
        }

        private void NavigateToDetalheBoleto()
        {
            // A blocked slip does nothing on tap. Otherwise the details page is pushed with the
            // tapped instalment, and the push is not awaited.
            if (!_selectedItem.BoletoBloqueado)
            {
                this.Navigation.PushAsync<IDetalhesParcelaFinanceiroPage, IDetalhesParcelaFinanceiroViewModel>(vm =>
                {
                    vm.ParcelaFinanceiro = _selectedItem;
                });
            }
        }

        #endregion
        /// <summary>
        /// Read and written only by the SelectedItem setter, and kept across appearances of the
        /// page.
        /// </summary>
        private int _tapCounter;

        public override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on the main thread, so the message, navigation and collection updates happen
            // there; OnAppearing returns before the load finishes.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (!_connection.IsConnected)
                {
                    await this.Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);

                    await this.Navigation.PopAsync(false);
                }
                else
                {
                    await PreencherListaDeParcelas();
                }
            });
        }

        private async Task PreencherListaDeParcelas()
        {
            // IsBusy guards against overlapping loads from appearing, pull-to-refresh and push
            // arriving together. A second call returns before the try, so it clears nothing and
            // the finally block does not run for it.
            if (this.IsBusy)
            {
                return;
            }

            try
            {
                this.IsBusy = true;
                this.IsPullToRefreshBusy = true;

                var emitirBoletoAberto = await BuscarParcelas();
                // Only the first returned record is used; any further records are ignored.
                var primeiroItem = emitirBoletoAberto?.FirstOrDefault();

                // Example: a null result, an empty list, or a first record with no instalments
                // each show the no-open-instalments notice and close the page. The return still
                // goes through finally, which clears the busy flags.
                if (emitirBoletoAberto == null || !emitirBoletoAberto.Any() || !primeiroItem.Parcelas.Any())
                {
                    await this.Message.Show(this["SELLEZOAviso"], "Não existem parcelas em aberto.", this["SMCOK"]);
                    await this.Navigation.PopAsync(false);

                    return;
                }

                // Built lazily and enumerated twice, by the Any check and by the collection below.
                // Each pass creates new view models. An instalment with no slips gets default
                // situation values.
                var listParcelasCabecaria = primeiroItem.Parcelas.Select(p => new ParcelaFinanceiroViewModel
                {
                    Descricao = p.NumeroParcela.ToString(),
                    Vencimento = p.DataLimitePagamento,
                    SeqSituacaoTitulo = p.Boletos.Select(b => b.SeqSituacaoTitulo).FirstOrDefault(),
                    TipoSituacaoTitulo = p.Boletos.Select(b => b.TipoSituacaoTitulo).FirstOrDefault(),
                    NumeroParcela = p.NumeroParcela,
                    AnoParcela = p.AnoParcela,
                    DataLimitePagamento = p.DataLimitePagamento,
                    DataVencimentoTitulo = p.DataVencimentoTitulo,
                    SemestreParcela = p.SemestreParcela,
                    ResponsavelFinanceiro = p.Boletos.FirstOrDefault()?.NomePessoa,
                    Boleto = p.Boletos.Select(b => new BoletoViewModel
                    {
                        SeqServico = b.SeqServico,
                        NomePessoa = b.NomePessoa,
                        SeqTitulo = b.SeqTitulo
                    }).ToList()
                });


                // Keeps instalments whose first slip has SeqTitulo above 0, ordered by
                // DataVencimentoTitulo. An instalment with no slips gives null, and null > 0 is
                // false, so it is dropped.
                var parcelasEmAberto = listParcelasCabecaria
                                                                            .Where(p => p.Boleto.FirstOrDefault()?.SeqTitulo > 0)
                                                                            .OrderBy(c => c.DataVencimentoTitulo);

                // This check covers every mapped instalment, including those the filter drops. A
                // limit of yesterday sets the flag; a limit of today does not, since Now.Date is
                // midnight.
                if (listParcelasCabecaria.Any(p => System.DateTime.Now.Date > p.DataLimitePagamento))
                {
                    IsParcelaEmAberto = true;
                }


                // Items is replaced by a new collection on each load rather than edited.
                this.Items = new ObservableCollection<ParcelaFinanceiroViewModel>(parcelasEmAberto);
            }
            catch (UsuarioInvalidoException usoex)
            {
                // An invalid user clears the stored credentials and keep-connected flag and puts
                // the login page back as root in a new NavigationPage.
                await this.Message.Show("Aviso", usoex.Message, "OK");
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage())
                {
                    BarTextColor = Xamarin.Forms.Color.White
                };
            }
            catch (AlunoServiceErrorException asex)
            {
                await this.Message.Show("Aviso", asex.Message, "OK");
                // A service error closes this page without animation after the message.
                await this.Navigation.PopAsync(false);
            }
            catch (Exception ex)
            {
                // Any other failure only shows its message, and the page and earlier Items stay.
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                // Runs for every call that got past the IsBusy guard, including the early return
                // for an empty result.
                this.IsBusy = false;
                IsPullToRefreshBusy = false;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can return instalments from another source. The token is renewed
        /// from the stored credentials on each call.
        /// </summary>
        public virtual async Task<IEnumerable<EmitirBoletoAbertoDTO>> BuscarParcelas()
        {
            return await _dadosFinanceirosService.BuscarParcelasPagamento(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem));
        }

        /// <summary>
        /// The push parameter is ignored. Both overloads reload the list and return at once if a
        /// load is already running.
        /// </summary>
        public async Task NavigateFromPushTo(object parameter)
        {
            await PreencherListaDeParcelas();
        }

        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            await PreencherListaDeParcelas();
        }

        /// <summary>
        /// Carrega as parcelas em aberto, como ao abrir a página.
        /// </summary>
        public async Task LoadSource()
        {
            await PreencherListaDeParcelas();
        }
    }
}
