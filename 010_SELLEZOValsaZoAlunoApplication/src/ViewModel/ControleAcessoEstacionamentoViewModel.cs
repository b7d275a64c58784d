/*
 * Builds the parking-access credential URL every time the page appears.
 * ExibirUrlAcessoEstacionamento checks connectivity and the IsBusy guard, then hashes CodigoPessoa
 * with TokenHelper.GenerateMD5Hash. It passes the code, the hash and Origem to GetUrlAcesso, which
 * fills one of two Settings templates. Setting UrlCarteirinhaEstacionamento raises the property
 * change so the bound view loads the new address.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class ControleAcessoEstacionamentoViewModel : SELLEZOBaseServiceViewModel, IControleAcessoEstacionamentoViewModel
    {
        #region [ Declarações ]
        private string _urlCarteirinhaEstacionamento;

        #region [ Serviços ]
        private ISMCConnectivity _connectivity;
        #endregion
        #endregion [ FIM Declarações ]

        #region [ Propriedades ]

        public string UrlCarteirinhaEstacionamento
        {
            get { return _urlCarteirinhaEstacionamento; }
            set
            {
                _urlCarteirinhaEstacionamento = value;
                RaisedPropertyChanged(() => UrlCarteirinhaEstacionamento);
            }
        }

        #endregion

        public readonly string ORIGEM_STRICTO = "20";
        #region [ Contrutores ]
        public ControleAcessoEstacionamentoViewModel(ISMCNavigationService navigation, ISMCConnectivity connectivity) : base(navigation)
        {
            _connectivity = connectivity;
        }
        #endregion

        #region [ Métodos públicos ]

        public override async void OnAppearing()
        {
            // Recomputed on every appearance, so changes to CodigoPessoa or Origem made elsewhere
            // are picked up.
            await ExibirUrlAcessoEstacionamento();
        }
        #endregion [ FIM Métodos públicos ]

        #region [ Métodos Privados ]

        public async Task ExibirUrlAcessoEstacionamento()
        {
            try
            {
                if (!_connectivity.IsConnected)
                {
                    await base.Message.Show(base["SELLEZOAviso"], base["SELLEZORedeIndisponivel"], base["SMCOK"]).ConfigureAwait(false);
                    return;
                }

                // Checked after the network test, so an offline device gets the warning even while
                // a load is running.
                if (IsBusy)
                    return;
                IsBusy = true;

                var tokenBoleto = string.Empty;
                var tokenAluno = string.Empty;
                var codigoOrigem = string.Empty;

                // tokenAluno holds the person code itself, and only its hash becomes tokenBoleto.
                tokenAluno = ApplicationAlunoProperties.CodigoPessoa;
                codigoOrigem = ApplicationAlunoProperties.Origem;

                tokenBoleto = TokenHelper.GenerateMD5Hash(tokenAluno);

                UrlCarteirinhaEstacionamento = GetUrlAcesso(tokenBoleto, tokenAluno, codigoOrigem);

                IsBusy = false;

            }
            catch (Exception e)
            {
                // Also reset here, so a failed attempt does not block later appearances.
                IsBusy = false;
                await base.Message.Show("Aviso", e.Message, "OK");
            }
        }

        private static string GetUrlAcesso(string token, string codigoPessoa, string codigoOrigem)
        {
            // A null, empty or whitespace Origem uses the two-argument template: {0} is
            // codigoPessoa and {1} is the token. Any other Origem, for example "5", uses the
            // per-origin template and is passed as {2}.
            if (string.IsNullOrWhiteSpace(codigoOrigem))
                return string.Format(Settings.BuscarCredencialAcessoEstacionamento, codigoPessoa, token);
            else
                return string.Format(Settings.BuscarCredencialAcessoEstacionamentoPorOrigem, codigoPessoa, token, codigoOrigem);
        }
        #endregion
    }
}
