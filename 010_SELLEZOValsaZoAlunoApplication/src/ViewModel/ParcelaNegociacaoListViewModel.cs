/*
 * Lists the parcels the student can negotiate, grouped by payment plan, lets the student toggle
 * parcels on and off, and sends the chosen set to the server before opening the summary page.
 * OnAppearing checks connectivity and then loads parcels through BuscarParcelasNegociacao, which
 * fills GruposParcelas. IrParaResumoPagamentoCommand collects the toggled parcels into
 * ParcelasSelecionadas, validates them, and calls NavegarParaTelaDeResumo, which saves them and
 * pushes the summary page with that same collection. Both service calls share the IsBusy flag and
 * renew ApplicationAlunoProperties.TokenAluno first.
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
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class ParcelaNegociacaoListViewModel : SELLEZOBaseListViewModel<ParcelaNegociacaoViewModel>, IParcelaNegociacaoListViewModel
    {
        #region [ Serviços ]

        private readonly ISMCNavigationService _navigation;
        private readonly ISMCConnectivity _connection;
        private readonly IDadosFinanceirosService _dadosFinanceirosService;

        #endregion

        #region [ Propriedades ]

        private ICommand _refreshCommand;
        private ICommand _irParaResumoPagamento;
        private ICommand _enviarParaPagamentoCommand;

        private ParcelaNegociacaoViewModel _selectedItem;

        /// <summary>
        /// Rebuilt each time IrParaResumoPagamentoCommand runs; the same instance is handed to the
        /// summary page's view model.
        /// </summary>
        public ObservableCollection<ParcelaNegociacaoViewModel> ParcelasSelecionadas { get; set; }

        public ICommand IrParaResumoPagamentoCommand
        {
            get
            {
                // Created once on first access and cached; with no can-execute predicate, repeated
                // taps are held off only by the IsBusy check in NavegarParaTelaDeResumo.
                return _irParaResumoPagamento ?? (_irParaResumoPagamento = new Command(async () =>
                {
                    await GerarDadosENavegarParaResumoPagamento();
                }));
            }
        }

        private ObservableCollection<ParcelaNegociacaoGrupoViewModel> _gruposParcelas;
        public ObservableCollection<ParcelaNegociacaoGrupoViewModel> GruposParcelas
        {
            get
            {
                return _gruposParcelas;
            }
            set
            {
                _gruposParcelas = value;
                // Raised because the whole grouped collection is replaced on each load rather than
                // edited in place.
                RaisedPropertyChanged(() => GruposParcelas);
            }
        }

        public override ParcelaNegociacaoViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // The setter never stores the value directly; SelecionarParcela decides whether it
                // is accepted and toggles its selection.
                SelecionarParcela(value);
            }
        }

        private void SelecionarParcela(ParcelaNegociacaoViewModel value)
        {
            // Parcels whose SeqPlanoPagamentoCartao is 0 cannot be selected, and a null value from
            // the list is ignored.
            if (value == null || value.SeqPlanoPagamentoCartao == 0)
                return;

            _selectedItem = value;
            // Each assignment flips the flag, so choosing the same parcel twice deselects it; no
            // change notification is raised for SelectedItem here.
            _selectedItem.Selecionada = !_selectedItem.Selecionada;
        }

        #endregion

        #region Construtor 

        public ParcelaNegociacaoListViewModel(ISMCNavigationService navigation, ISMCConnectivity connection, IDadosFinanceirosService dadosFinanceirosService) : base(navigation)
        {
            _navigation = navigation;
            _connection = connection;
            _dadosFinanceirosService = dadosFinanceirosService;
        }

        #endregion

        #region Metodos Genericos

        /// <summary>
        /// async void, so the awaits below run after the base call returns; when offline the page
        /// shows a notice and pops without loading anything.
        /// </summary>
        public async override void OnAppearing()
        {
            base.OnAppearing();

            if (_connection.IsConnected == false)
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                await this.Navigation.PopAsync(false);
            }
            else
            {
                await BuscarParcelasNegociacao();
            }
        }

        #endregion

        #region[ Tratamento Opcoes ]
        private async Task BuscarParcelasNegociacao()
        {
            // Drops the call silently while another service call on this view model is running.
            if (IsBusy)
            {
                return;
            }

            try
            {
                IsBusy = true;

                // The token is renewed before every service call, using SeqVinculo when Origem
                // equals the numeric value of Origem.WEB_APP as a string, and UserNameAluno
                // otherwise.
                ApplicationAlunoProperties.TokenAluno = TokenHelper.Renew(
                            ApplicationAlunoProperties.Origem == ((int)Origem.WEB_APP).ToString() ?
                            ApplicationAlunoProperties.SeqVinculo :
                            ApplicationAlunoProperties.UserNameAluno
                            , ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);

                var parcelas = await _dadosFinanceirosService.BuscarParcelasPagamentoCartao(ApplicationAlunoProperties.TokenAluno);

                // A null or empty result leaves the page after the notice; the finally block still
                // clears IsBusy.
                if (parcelas == null || !parcelas.Any())
                {
                    await Message.Show(this["SELLEZOAviso"]
                  , "Não existem parcelas para negociacão.",
                  this["SMCOK"]);
                    await Navigation.PopAsync(false);

                    return;
                }

                var model = ParcelaNegociacaoFactory.ToViewModelCollection(parcelas);

                // One group per SeqPlanoPagamentoCartao, titled with the first parcel's
                // MensagemPlanoPagamento; for example, parcels with plans 5, 5 and 7 give two
                // groups of two and one.
                this.GruposParcelas =
                    new ObservableCollection<ParcelaNegociacaoGrupoViewModel>(
                        from c in model
                        group c by c.SeqPlanoPagamentoCartao into d
                        select new ParcelaNegociacaoGrupoViewModel(d.FirstOrDefault()?.MensagemPlanoPagamento,
                                                                        new ObservableCollection<ParcelaNegociacaoViewModel>(d)
                        )
                    );
            }
            catch (UsuarioInvalidoException ex)
            {
                await Message.Show("Aviso",
                    ex.Message,
                    "OK");

                // An invalid user loses the stored credentials and the keep-connected flag, and
                // the whole navigation stack is replaced by a fresh login page.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;

                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage()) { BarTextColor = Color.White };
                return;
            }
            catch (AlunoServiceErrorException ex)
            {
                // Service errors and any other exception show the message and leave this page.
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
            finally
            {
                // Runs on every path, including the early returns above, so a failed load never
                // leaves the view model stuck busy.
                IsBusy = false;
            }
        }

        private async Task GerarDadosENavegarParaResumoPagamento()
        {
            // Does nothing until a load has filled the groups.
            if (this.GruposParcelas == null)
                return;

            // Flattens the selected parcels from every group, in group order.
            this.ParcelasSelecionadas = new ObservableCollection<ParcelaNegociacaoViewModel>(this.GruposParcelas.SelectMany(c => c.Where(d => d.Selecionada)));
            // An empty string means the selection passed validation.
            var mensagem = VerificarSelecaoInvalida(this.ParcelasSelecionadas);

            if (!string.IsNullOrEmpty(mensagem))
            {
                await Message.Show(this["SELLEZOAviso"], mensagem, this["SMCOK"]);
                return;
            }

            await NavegarParaTelaDeResumo();
        }

        private string VerificarSelecaoInvalida(IList<ParcelaNegociacaoViewModel> selecionados)
        {
            if (selecionados == null || selecionados.Count == 0)
                return "Favor selecionar ao menos uma parcela.";

            // Parcels from more than one payment plan cannot be negotiated together.
            if (this.TemDiferentesPlanosSelecionados(selecionados))
                return "As parcelas selecionadas não poderão participar da mesma negociação por terem condições de parcelamento diferentes. Favor realizar outra transação para negociar demais parcelas.";

            return string.Empty;
        }

        private bool TemDiferentesPlanosSelecionados(IList<ParcelaNegociacaoViewModel> selecionados)
        {
            // Compares every item with the first one's plan; for example, plans 5, 5, 7 give true
            // and 5, 5 give false.
            var primeiro = selecionados.FirstOrDefault()?.SeqPlanoPagamentoCartao;
            return !selecionados.All(c => c.SeqPlanoPagamentoCartao == primeiro);
        }

        private async Task NavegarParaTelaDeResumo()
        {
            if (IsBusy)
            {
                return;
            }
            IsBusy = true;

            try
            {
                ApplicationAlunoProperties.TokenAluno = TokenHelper.Renew(
                            ApplicationAlunoProperties.Origem == ((int)Origem.WEB_APP).ToString() ?
                            ApplicationAlunoProperties.SeqVinculo :
                            ApplicationAlunoProperties.UserNameAluno
                            , ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);

                var model = ParcelaNegociacaoFactory.ToDTOCollection(this.ParcelasSelecionadas);

                // The selection is saved on the server first, and the summary page opens only when
                // the save returns true.
                var salvou = await _dadosFinanceirosService.SalvarParcelasNegociacao(ApplicationAlunoProperties.TokenAluno, model);

                if (salvou)
                {
                    await this.Navigation.PushAsync<IResumoNegociacaoPage, IResumoNegociacaoViewModel>(vm =>
                    {
                        // Passes the same collection instance that was saved, so the summary page
                        // totals exactly what the server received.
                        vm.ParcelasSelecionadas = this.ParcelasSelecionadas;
                    });

                    return;
                }

                // A false result keeps the student on this page with a notice, so the selection
                // can be sent again.
                await Message.Show("Aviso", "Ocorreu um erro ao salvar negociação. Tente novamente mais tarde ou através do SGA Web.", "OK");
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
            finally
            {
                IsBusy = false;
            }
        }

        #endregion
    }
}
