/*
 * Lists the logged-in user's access credentials and reloads them on every appearance. The token
 * comes from the application type. LinkCommand opens a button's link outside the app.
 * TrocaSenhaCommand sends a password change to a confirmation followed by a link, to the internal
 * AlterarSenha page, or straight to a link. An invalid user clears the stored login and replaces
 * the app's main page with the login page. IsBusy starts true at construction and is cleared in
 * finally after each load.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.MaisOpcoes.CredencialDeAcesso
{
    public class CredencialDeAcessoViewModel : SELLEZOBaseServiceViewModel, ICredencialDeAcessoViewModel
    {
        //Propriedades
        IInformacoesUsuarioService _usuarioService;
        ObservableCollection<CredencialDeAcessoDTO> _listaDeCredenciaisdeAcesso;
        ICommand _linkAcessoProdutoCommand;
        ICommand _linkCommand;
        ICommand _linkTrocaSenhaCommand;

        public ICommand LinkCommand
        {
            get
            {
                // The parameter must be a CredenciaisAcessoBotaoData. Any other type makes dto
                // null, and reading Link then throws.
                return this._linkCommand ?? (this._linkCommand = new Command(c =>
                {
                    var dto = c as CredenciaisAcessoBotaoData;
                    
                    OpenUri(dto.Link);
                }));
            }
        }

        public ICommand TrocaSenhaCommand
        {
            get
            {
                // The parameter must be a CredencialDeAcessoDTO, which TrocaDeSenha dereferences.
                return this._linkTrocaSenhaCommand ?? (this._linkTrocaSenhaCommand = new Command(async (e) =>
                {
                    var dto = e as CredencialDeAcessoDTO;

                    await TrocaDeSenha(dto);
                }));
            }
        }

        public ObservableCollection<CredencialDeAcessoDTO> ListaDeCredenciaisdeAcesso
        {
            get { return _listaDeCredenciaisdeAcesso; }

            set
            {
                _listaDeCredenciaisdeAcesso = value;
                RaisedPropertyChanged(() => ListaDeCredenciaisdeAcesso);
            }
        }

        public CredencialDeAcessoViewModel(SELLEZO.Framework.Mobile.UI.Navigation.Interfaces.ISMCNavigationService navigationService, IInformacoesUsuarioService usuarioService)
            : base(navigationService)
        {
            _usuarioService = usuarioService;
            // Set at construction so the progress indicator shows before the first load starts in
            // OnAppearing.
            IsBusy = true;
        }
       
        public override void OnAppearing()
        {
            base.OnAppearing();

            // Queued on the UI thread on each appearance, so coming back to this page reloads the
            // list.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await CarregarListaDeCredenciaisDeAcesso();
            });

        }

        private void OpenUri(string uri)
        {
            // The uri is handed to the system, and the returned Task is not awaited, so a failure
            // to open is not caught here.
            Launcher.OpenAsync(uri);
        }
        private async Task CarregarListaDeCredenciaisDeAcesso()
        {
            try
            {
                //Seta o carregando como true para rodar a progressBar
                this.IsBusy = true;

                //Gera token
                String token = String.Empty;
                switch (TipoAplicacaoHelper.AplicacaoLogada)
                {
                    case SGAProfessor.Core.Enumerators.TipoAplicacao.ChancelaNota:
                        // If validation fails, the token stays empty and the empty token is still
                        // sent to the service.
                        if (await ApplicationPropertiesProfessor.ValidarToken())
                            token = ApplicationPropertiesProfessor.Token;
                        break;
                    case SGAProfessor.Core.Enumerators.TipoAplicacao.AcademicoStrictoSensu:
                        token = TokenHelper.Renew(ApplicationAlunoProperties.SeqVinculo, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
                        break;
                    // Covers Academico, Banner and every other type not listed above.
                    default:
                        token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
                        break;
                }

                //Faz a chamada ao serviço
                var output = await _usuarioService.RecuperarCredenciaisDeAcesso(token, TipoAplicacaoHelper.AplicacaoLogada);

                // A null output makes the ObservableCollection constructor throw
                // ArgumentNullException, which the general catch shows as an alert.
                ListaDeCredenciaisdeAcesso = new ObservableCollection<CredencialDeAcessoDTO>(output);
            }
            catch (UsuarioInvalidoException uex)
            {
                await this.Message.Show("Aviso", uex.Message, "OK");

                //Seta CPF como em branco
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;

                //Redireciona para página LoginAlunoPage
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new Page.Login.LoginAlunoPage()) { BarTextColor = Color.White };
            }
            catch (AlunoServiceErrorException apiEx)
            {
                await this.Message.Show("Aviso", apiEx.Message, "OK");
            }
            catch (Exception ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The checks run in order of precedence. A non-empty MensagemTrocaSenha wins even when
        /// TrocaSenhaTelaInterna is true, and the link then opens only if the user picks "Ok". With
        /// an empty message and TrocaSenhaTelaInterna true, the internal page opens. With both
        /// unset, the link opens directly.
        /// </summary>
        public async Task TrocaDeSenha(CredencialDeAcessoDTO credencialAcesso)
        {
            if (!string.IsNullOrEmpty(credencialAcesso.MensagemTrocaSenha))
            {
                if (await Message.Show("Atenção", credencialAcesso.MensagemTrocaSenha, "Ok", "Cancelar"))
                {
                    AbrirUri(credencialAcesso.LinkTrocaSenha);
                }
            }
            else if (credencialAcesso.TrocaSenhaTelaInterna)
            {
                await Navigation.PushAsync<IAlterarSenhaPage, IAlterarSenhaViewModel >(vm =>
                {
                    // The initializer hands the chosen credential to the AlterarSenha view model
                    // before the page is shown.
                    vm.Credencial = credencialAcesso;                    
                });
            }
            else
            {
                AbrirUri(credencialAcesso.LinkTrocaSenha);
            }
        }

        private void AbrirUri(string uri)
        {
            Launcher.OpenAsync(uri);
        }
    }
}
