/*
 * Fetches the support page address for whichever application is logged in and exposes it through
 * UrlSuporteTecnico for the web view to bind. Every appearance runs the fetch. The fetch stops
 * with a notice when offline and skips when one is already running. Otherwise it builds a token
 * that depends on TipoAplicacaoHelper.AplicacaoLogada and asks IUrlAplicativoService for the
 * address. Errors become notices; an invalid-user error also clears the stored student login and
 * returns to the login page.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.MaisOpcoes
{
    /// <summary>
    /// Carrega a página de suporte técnico da aplicação logada e a exibe no WebView.
    /// </summary>
    public class SuporteTecnicoViewModel : SELLEZOBaseServiceViewModel, ISuporteTecnicoViewModel
    {
        #region [ Declarações ]

        private string _urlSuporteTecnico;

        #region [ Serviços ]
        private IUrlAplicativoService _urlAplicativoService;
        private ISMCConnectivity _connectivity;
        #endregion [ Serviços ]

        #endregion [ Declarações ]

        #region [ Propriedades ]

        public string UrlSuporteTecnico
        {
            get { return _urlSuporteTecnico; }
            set
            {
                _urlSuporteTecnico = value;
                RaisedPropertyChanged(() => UrlSuporteTecnico);
            }
        }

        #endregion [ Propriedades ]

        #region [ Construtores ]

        public SuporteTecnicoViewModel(ISMCNavigationService navigation, IUrlAplicativoService urlAplicativoService, ISMCConnectivity connectivity) : base(navigation)
        {
            _urlAplicativoService = urlAplicativoService;
            _connectivity = connectivity;
        }

        #endregion [ Construtores ]

        #region [ Métodos públicos ]

        /// <summary>
        /// Declared async void because the overridden method returns void, so the fetch runs on
        /// each appearance without the caller waiting for it.
        /// </summary>
        public override async void OnAppearing()
        {
            await ExibirUrlSuporteTecnico();
        }

        #endregion [ Métodos públicos ]

        #region [ Métodos privados ]

        private async Task ExibirUrlSuporteTecnico()
        {
            if (!_connectivity.IsConnected)
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                return;
            }

            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                // O token segue a aplicação logada, como nas credenciais de acesso.
                var token = string.Empty;
                switch (TipoAplicacaoHelper.AplicacaoLogada)
                {
                    case TipoAplicacao.ChancelaNota:
                        // For ChancelaNota, the professor token is used only if ValidarToken
                        // reports it valid; otherwise the request is sent with an empty token.
                        if (await ApplicationPropertiesProfessor.ValidarToken())
                            token = ApplicationPropertiesProfessor.Token;
                        break;
                    case TipoAplicacao.AcademicoStrictoSensu:
                        // Stricto sensu logins build the token from SeqVinculo instead of the user
                        // name, with the same password and origin.
                        token = TokenHelper.Renew(ApplicationAlunoProperties.SeqVinculo, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
                        break;
                    default:
                        token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
                        break;
                }

                // The logged application is sent along with the token; the result is assigned even
                // when empty and replaces any earlier address.
                UrlSuporteTecnico = await _urlAplicativoService.RecuperarUrlSuporteTecnico(token, TipoAplicacaoHelper.AplicacaoLogada);
            }
            catch (UsuarioInvalidoException uex)
            {
                await Message.Show("Aviso", uex.Message, "OK");

                // The student login is wiped and the login page becomes the root, so the next
                // action needs a new sign-in.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;

                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage()) { BarTextColor = Color.White };
            }
            catch (Exception ex)
            {
                await Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                // Cleared in finally, so a failed fetch doesn't block the fetch on the next
                // appearance.
                IsBusy = false;
            }
        }

        #endregion [ Métodos privados ]
    }
}
