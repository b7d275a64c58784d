/*
 * Shows message summaries for one group and student, each opening a detail page when selected. The
 * list loads when the page appears with no items, and the refresh command runs the same load
 * again. Selecting an item fetches the full message by code and pushes the detail page, filled
 * from the fetched message and the current TipoAplicacao. CodGrupo and CodIntegracaoAluno are read
 * at load time, so they must be set before the page appears. IsBusy guards the list load,
 * IsPullToRefreshBusy guards the single-message fetch, and the list load's finally block resets
 * both.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using System;
using System.Linq;
using System.Windows.Input;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class MensagemResumoListViewModel : SELLEZOBaseListViewModel<MensagemResumoViewModel>, IMensagemResumoListViewModel
    {
        #region [Atributo]
        private ICommand _forceToRefreshCommand;
        private IMensagensService _mensagemService;
        private bool _isPullToRefreshBusy;
        private string _nome;
        private bool _NaoHaItems;

        #endregion

        #region [Propriedade]

        /// <summary>
        /// Passed on to the detail view model when a message is opened.
        /// </summary>
        public TipoAplicacao TipoAplicacao { get; set; }

        public long CodGrupo { get; set; }

        public long CodIntegracaoAluno { get; set; }

        public bool IsPullToRefreshBusy
        {
            get
            {
                return _isPullToRefreshBusy;
            }
            set
            {
                _isPullToRefreshBusy = value;
                RaisedPropertyChanged(() => IsPullToRefreshBusy);
            }
        }

        public string NomeDisciplina
        {
            get
            {
                return _nome;
            }
            set
            {
                _nome = value;
                RaisedPropertyChanged(() => NomeDisciplina);
            }
        }

        public bool NaoHaItems
        {
            get
            {
                return _NaoHaItems;
            }
            set
            {
                _NaoHaItems = value;
                RaisedPropertyChanged(() => NaoHaItems);
            }
        }

        public override MensagemResumoViewModel SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            set
            {
                // The base setter runs first, so the check below reads the value that was just
                // assigned.
                base.SelectedItem = value;

                if (SelectedItem != null)
                {
                    // The returned task is not awaited, so the setter returns before the fetch and
                    // navigation finish.
                    RedirectTo<IDetalheMensagemPage, IMensagemViewModel>(SelectedItem.CodMensagem).ConfigureAwait(false);
        }
            }
        }

        #endregion

        #region [Construtor]
        public MensagemResumoListViewModel(ISMCNavigationService navigation, IMensagensService mensagemService) : base(navigation)
        {
            _mensagemService = mensagemService;
        }
        #endregion

        #region [Override]

        public async override void OnAppearing()
        {
            base.OnAppearing();

            // An empty earlier result also triggers a reload, so a group with no messages is
            // queried again each time the page appears.
            if (Items == null || !Items.Any())
            {
                await PreencherMensagemResumo();
        }
        }

        #endregion

        #region [Métodos]
                
        private async Task PreencherMensagemResumo()
        {
            try
            {
                if (IsBusy)
                {
                    return;
            }

                IsBusy = true;

                // The token is renewed from the stored credentials on every load.
                var listaMensangem = await _mensagemService.RecuperaMensagemResumo(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"), CodGrupo, CodIntegracaoAluno);

                // Set before the branch, so an empty result shows the empty state.
                NaoHaItems = listaMensangem == null || !listaMensangem.Any();

                // Items is replaced only when there are messages, so an empty reply keeps whatever
                // list was already shown.
                if (listaMensangem != null && listaMensangem.Any())
                {
                    Items = new System.Collections.ObjectModel.ObservableCollection<MensagemResumoViewModel>(MensagemResumoListViewModelFactory.ToViewModelCollection(listaMensangem));
                }
            }
            catch (UsuarioInvalidoException ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new Application.Page.Login.LoginAlunoPage()) { BarTextColor = Color.White };
            }
            catch (AlunoServiceErrorException ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
                // A service error closes this page after the message, leaving the user on the
                // previous one.
                await Navigation.PopAsync(false);
            }
            catch (Exception ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
                // Also clears the refresh indicator, which the refresh command relies on because
                // it calls this loader directly.
                IsPullToRefreshBusy = false;
            }
        }

        /// <summary>
        /// Every path other than a successful fetch returns a new MensagemViewModel instead of
        /// null, so RedirectTo can read its properties without a null check.
        /// </summary>
        private async Task<MensagemViewModel> RecuperarMensagemSelecionada(long codMensangem)
        {
            try
            {
                // A second selection made while a fetch is running returns an empty model at once.
                if (IsPullToRefreshBusy)
                {
                    return new MensagemViewModel();
                }

                IsPullToRefreshBusy = true;

                var mensagem = await _mensagemService.RecuperaMensagem(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"), codMensangem);

                if (mensagem != null)
                {
                    return MensagemViewModelFactory.Create(mensagem);
                }
            }
            catch (UsuarioInvalidoException ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new Application.Page.Login.LoginAlunoPage()) { BarTextColor = Color.White };
            }
            catch (AlunoServiceErrorException ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
                await Navigation.PopAsync(false);
        }
            finally
            {
                IsPullToRefreshBusy = false;
            }

            return new MensagemViewModel();
        }

        private async Task RedirectTo<TPage, TViewModel>(long codMensagem) where TPage : class, Framework.Mobile.UI.Pages.Interfaces.ISMCPage where TViewModel : class, Framework.Mobile.UI.ViewModels.Base.Interfaces.ISMCViewModel
        {
            // Codes of zero or below skip both the fetch and the navigation.
            if (codMensagem > 0)
            {
                var mensagem = await RecuperarMensagemSelecionada(codMensagem);

                MensagemViewModel result = mensagem;

                // Navigation happens only when both subject and body are non-empty, so an empty
                // model from a skipped or failed fetch opens no page.
                if (!string.IsNullOrEmpty(result.Assunto) && !string.IsNullOrEmpty(result.Conteudo))
                {
                    // The initializer copies the fetched fields and this list's TipoAplicacao into
                    // the detail view model before the page is shown.
                    await Navigation.PushAsync<IDetalheMensagemPage, IMensagemViewModel>(p =>
                    {
                        p.Assunto = result.Assunto;
                        p.Conteudo = result.Conteudo;
                        p.NomeRemetente = result.NomeRemetente;
                        p.DataEnvio = result.DataEnvio;
                        p.TipoAplicacao = this.TipoAplicacao;
            });
        }
            }
        }

        #endregion

        #region [Comandos]

        public ICommand ForceToRefreshCommand 
        {
            get
            {
                if (this._forceToRefreshCommand == null)
                {
                    // Created once on first access and reused, running the same loader as the
                    // first appearance.
                    this._forceToRefreshCommand = new Command(async () => { await PreencherMensagemResumo(); });
                }

                return this._forceToRefreshCommand; 
            }
        }

        #endregion
    }
}
