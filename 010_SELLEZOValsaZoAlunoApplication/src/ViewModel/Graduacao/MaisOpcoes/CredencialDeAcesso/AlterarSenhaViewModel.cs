/*
 * Changes the signed-in user's password. The two password properties feed a derived enable flag,
 * and the lazily built command runs the change flow. That flow checks that both entries match,
 * gets a token according to which application type is logged in, and sends the confirmation value
 * to the user-information service. It then reports the result in a dialog. An invalid-user error
 * clears the stored student credentials and replaces the main page with the login page.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.MaisOpcoes.CredencialDeAcesso
{
    public class AlterarSenhaViewModel : SELLEZOBaseServiceViewModel, IAlterarSenhaViewModel
    {
        private string _senha;
        private string _senhaConfirmacao;
        private ICommand _alterarSenhaCommand;
        private bool _isPermiteAlterarSenha;
        private IInformacoesUsuarioService _infoUsuarioService;

        /// <summary>
        /// The getter ignores the backing field and recomputes from the two entries. For example,
        /// an 8-character Senha with a 7-character confirmation gives false. A null entry also
        /// gives false, because a lifted comparison against null is false.
        /// </summary>
        public bool IsPermiteAlterarSenha
        {
            get
            {
                return Senha?.Length >= 8 && SenhaConfirmacao?.Length >= 8;
            }
            set
            {
                _isPermiteAlterarSenha = value;
                RaisedPropertyChanged(() => IsPermiteAlterarSenha);
            }
        }

        public ICommand AlterarSenhaCommand
        {
            get
            {
                // The command is created on first access and reused afterwards, so bindings see
                // the same instance.
                return _alterarSenhaCommand ?? (_alterarSenhaCommand = new Command(async (e) =>
                {
                    await AlterarSenhaZENDERENMail(Credencial);
                }));
            }
        }

        public CredencialDeAcessoDTO Credencial { get; set; }

        public string Senha
        {
            get { return _senha; }
            set
            {
                _senha = value;
                // Editing either entry changes the derived enable flag, so both setters notify it
                // alongside their own property.
                RaisedPropertyChanged(() => IsPermiteAlterarSenha);
                RaisedPropertyChanged(() => Senha);
            }
        }

        public string SenhaConfirmacao
        {
            get { return _senhaConfirmacao; }
            set
            {
                _senhaConfirmacao = value;
                RaisedPropertyChanged(() => IsPermiteAlterarSenha);
                RaisedPropertyChanged(() => SenhaConfirmacao);
            }
        }

        public AlterarSenhaViewModel(ISMCNavigationService navigationService, IInformacoesUsuarioService infoUsuarioService) : base(navigationService)
        {
            _infoUsuarioService = infoUsuarioService;
        }

        public async System.Threading.Tasks.Task AlterarSenhaZENDERENMail(CredencialDeAcessoDTO credencialAcesso)
        {
            // This is an ordinal value comparison, and it runs before IsBusy is set, so a mismatch
            // shows only the warning. Two nulls count as equal here.
            if (Senha != SenhaConfirmacao)
            {
                await Message.Show("Aviso", "Senha não está igual a senha de confirmação.", "OK");
                return;
            }

            try
            {
                IsBusy = true;

                var token = string.Empty;
                switch (TipoAplicacaoHelper.AplicacaoLogada)
                {
                    case TipoAplicacao.Professor:
                        // If validation fails for the professor app, token stays empty and the
                        // service call still goes ahead with an empty token.
                        if (await ApplicationPropertiesProfessor.ValidarToken())
                        {
                            token = ApplicationPropertiesProfessor.Token;
                        }
                        break;
                    case TipoAplicacao.Responsavel:
                        // Guardian logins renew with the link sequence value, while every other
                        // non-professor type renews with the stored student user name. Both use
                        // the same stored password and origin.
                        token = TokenHelper.Renew(ApplicationAlunoProperties.SeqVinculo,
                                                  ApplicationAlunoProperties.PasswordAluno,
                                                  ApplicationAlunoProperties.Origem);
                        break;
                    default:
                        token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno,
                                                     ApplicationAlunoProperties.PasswordAluno,
                                                     ApplicationAlunoProperties.Origem);
                        break;
                }

                // SenhaConfirmacao is sent, and it equals Senha at this point after the earlier
                // check.
                if (await _infoUsuarioService.AlterarSenhaZENDERENMail(token, SenhaConfirmacao, TipoAplicacaoHelper.AplicacaoLogada))
                {
                    await Message.Show("Aviso", "Senha alterada com sucesso", "OK");
                }
                else
                {
                    await Message.Show("Aviso", "Não foi possível alterar sua senha neste momento.", "OK");
                }
            }
            catch (UsuarioInvalidoException auex)
            {
                await Message.Show("Aviso", auex.Message, "OK");

                // The saved session is cleared before the root page is replaced, so the login page
                // starts with no remembered user or password.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;

                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage()) { BarTextColor = Color.White };
            }
            catch (AlunoServiceErrorException)
            {
                await Message.Show("Aviso", "Não foi possível alterar sua senha neste momento.", "OK");
            }
            catch (Exception ex)
            {
                // Any other failure passes its raw message to the helper, which decides what to
                // show through Message.
                ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, ex.Message);
            }
            finally
            {
                // This runs on every path, including after the switch to the login page, so the
                // busy indicator never stays on.
                this.IsBusy = false;
            }
        }
    }
}
