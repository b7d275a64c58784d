/*
 * Shows the details of one installment's bank slip. When the page appears, it checks connectivity
 * and fetches the slip details for the first entry in ParcelaFinanceiro.Boleto through the
 * financial data service. The result is stored in DetalheBoleto for binding. ExibirPDFCommand
 * builds a URL from the same slip's identifiers and opens it with the system launcher.
 * ParcelaFinanceiro must be assigned before the page appears, because both paths read its first
 * slip. A "ClosePage" message from any sender pops this page.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro;
using Newtonsoft.Json.Linq;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.MaisOpcoes.Financiero
{
    public class DetalhesParcelaFinanceiroViewModel : SELLEZOBaseListViewModel<ParcelaFinanceiroViewModel>,
        IDetalhesParcelaFinanceiroViewModel
    {
        private ParcelaFinanceiroViewModel _parcelaFinanceiro;
        private IDadosFinanceirosService _dadosFinanceirosService;
        private ISMCConnectivity _connection;
        /// <summary>
        /// Holds the fetched slip details and is exposed through DetalheBoleto, which raises change
        /// notifications on assignment.
        /// </summary>
        private DetalheBoletoDTO _detalheBoleto;
        private ICommand _exibirPDFCommand;
        private IInformacoesUsuarioService _usuarioService;

        public ICommand ExibirPDFCommand
        {
            get
            {
                // The command is created on first read and reused afterwards, so bindings always
                // see the same instance.
                if (_exibirPDFCommand == null)
                    _exibirPDFCommand = new Command(() => { ExibirBoletoPDF(); });
                return _exibirPDFCommand;
            }
        }

        public ParcelaFinanceiroViewModel ParcelaFinanceiro
        {
            get { return _parcelaFinanceiro; }
            set
            {
                _parcelaFinanceiro = value;
                RaisedPropertyChanged(() => ParcelaFinanceiro);
            }
        }

        public DetalheBoletoDTO DetalheBoleto
        {
            get { return _detalheBoleto; }
            set
            {
                _detalheBoleto = value;
                RaisedPropertyChanged(() => DetalheBoleto);
            }
        }

        public DetalhesParcelaFinanceiroViewModel(ISMCNavigationService navigation, IDadosFinanceirosService dadosFinanceirosService, ISMCConnectivity connection, IInformacoesUsuarioService informacoesUsuarioService) : base(navigation)
        {
            // Busy starts true so the page shows loading until the finally block in
            // BuscarLinhaDigitavel clears it.
            IsBusy = true;
            _dadosFinanceirosService = dadosFinanceirosService;
            _connection = connection;
            _usuarioService = informacoesUsuarioService;
            MessageCenterClosePage();
        }

        #region [ Events Controls ]
        public override void OnAppearing()
        {
            base.OnAppearing();
            // The fetch is marshalled to the main thread because it may show dialogs and navigate.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await BuscarLinhaDigitavel();

            });
        }

        #endregion

        #region [ Messaging Center ]


        public void MessageCenterClosePage()
        {
            // Unsubscribing first keeps a single "ClosePage" handler for this instance even if
            // this method runs again.
            MessagingCenter.Unsubscribe<object>(this, "ClosePage");
            MessagingCenter.Subscribe<object>(this, "ClosePage", sender =>
             {
                 Device.BeginInvokeOnMainThread(() =>
                 {
                     Navigation.PopAsync();
                 });
             });
        }
        #endregion

        #region [ Private Helper]

        private async Task ExibirBoletoPDF()
        {

            if (Device.RuntimePlatform == Device.Android)
            {
                // The flag lives in ApplicationAlunoProperties, so the notice is not shown again
                // while it stays set.
                if (!ApplicationAlunoProperties.IsMensagemBoletoShow)
                {
                    // Exibir Mensagem de Aviso uma unica vez da possibilidade de retorno 
                    // pois em alguns aparelhos Android o download é realizado automaticamente
                    // após o redirect da pagina. Em outros aparelhos abre a pagina do boleto para realizar 
                    // download
                    await Message.Show(this["SELLEZOAviso"], "Em alguns aparelhos Android o download do boleto será feito automaticamente. Verifique sua pasta de download após finalizar o processo.", this["SMCOK"]);
                    ApplicationAlunoProperties.IsMensagemBoletoShow = true;
                }
            }

            // Only the first slip of the installment is used, matching the one whose details were
            // fetched.
            var boleto = ParcelaFinanceiro.Boleto.FirstOrDefault();

            // The current UTC time is part of the payload, so each generated URL differs even for
            // the same slip.
            var request = new
            {
                SeqTitulo = boleto.SeqTitulo,
                SeqServico = boleto.SeqServico,
                DateTime = DateTime.UtcNow
            };

            var response = JsonConvert.SerializeObject(request);

            // The serialized JSON is handed to EncryptForUrl together with a template containing a
            // {0} placeholder, and the returned value is what the launcher opens.
            var url = ParametersHelper.EncryptForUrl("https://portal.example/MobileApi/v4/aluno/BaixarBoletoPDF/{0}", response);

            await Launcher.OpenAsync(url);
        }

        public async Task BuscarLinhaDigitavel()
        {
            #region [Verifica conexão]

            // When offline, this returns before the try block, so its finally does not run and
            // IsBusy is not cleared on this path.
            if (!_connection.IsConnected)
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                await Navigation.PopModalAsync(false);
                return;
            }

            #endregion

            try
            {
                var boleto = ParcelaFinanceiro.Boleto.FirstOrDefault();
                // A token is renewed from the stored credentials on every fetch, and the last two
                // arguments are passed as empty strings.
                DetalheBoleto = await _dadosFinanceirosService.BuscarDetalheBoleto(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"), boleto.SeqTitulo, boleto.SeqServico, string.Empty, string.Empty);
            }
            catch (Exception)
            {
                // Any failure, whether in the token renewal or in the service call, shows the same
                // message and closes the modal.
                await Message.Show(this["SELLEZOAviso"], "Ocorreu um erro o recuperar os dados do boleto. Tente novamente ou realize o procedimento pelo SGA Web.", this["SMCOK"]);
                await Navigation.PopModalAsync(false);
                return;
            }
            finally
            {
                // This runs on both success and failure so the loading state ends either way.
                IsBusy = false;
            }
        }
        #endregion
    }
}
