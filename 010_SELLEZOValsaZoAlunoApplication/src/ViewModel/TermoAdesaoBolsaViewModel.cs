/*
 * Loads the student's scholarship concession terms from the financial data service and shows them
 * as a list; choosing a term fetches its adhesion URL, decrypts it and opens it with the device
 * launcher. Each load first renews the student token and stores it in ApplicationAlunoProperties,
 * and the URL request later reuses that stored token, so a term can only be opened after a load
 * has run. OnAppearing checks connectivity before any service call, and the refresh command
 * repeats the same load.
 */
#region Usings
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Windows.Input;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using Xamarin.Essentials;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System.Threading.Tasks;
using System.Linq;
using SELLEZO.ValsaZo.Aluno.Application.Factory.Graduacao;
#endregion

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class TermoAdesaoBolsaViewModel : SELLEZOBaseListViewModel<AlunosTermosConcessaoBolsaViewModel>, ITermoAdesaoBolsaViewModel
    {
        #region Atributos 

        /// <summary>
        /// Kept for the derived class; the base class receives the same instance and exposes it
        /// through Navigation.
        /// </summary>
        private readonly ISMCNavigationService _navigation;
        private readonly ISMCConnectivity _connection;
        private readonly IDadosFinanceirosService _dadosFinanceirosService;
        /// <summary>
        /// Created on the first read of RefreshCommand and cached afterwards.
        /// </summary>
        private ICommand _refreshCommand;
        private AlunosTermosConcessaoBolsaViewModel _selectedItem;

        #endregion

        #region Sobrescrita de propriedades

        public override AlunosTermosConcessaoBolsaViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // Null items and items whose SeqTermoConcessaoBolsa is zero or negative are
                // ignored, so the previous selection stays and no URL is requested; an item with
                // sequence 5 is stored and opened.
                if (value != null && value.SeqTermoConcessaoBolsa > 0)
                {
                    _selectedItem = value;
                    NavegarParaURLAdesaoBolsa(_selectedItem);
                }
            }
        }


        #endregion

        #region Contrutores

        public TermoAdesaoBolsaViewModel(ISMCNavigationService navigation, ISMCConnectivity connection, IDadosFinanceirosService dadosFinanceirosService)
            : base(navigation)
        {
            _navigation = navigation;
            _connection = connection;
            _dadosFinanceirosService = dadosFinanceirosService;
        }

        #endregion

        #region Propriedades públicas
        public ICommand RefreshCommand
        {
            // Each run of the cached command performs a full reload, including a new token
            // renewal.
            get { return _refreshCommand ?? (_refreshCommand = new Xamarin.Forms.Command(async () => await RecarregarBuscaTermosAdesaoBolsa())); }
        }


        #endregion
        #region Sobrescrita de métodos
        public async override void OnAppearing()
        {
            base.OnAppearing();
            // When offline, a warning is shown and the page is popped without animation, so no
            // service call is made.
            if (!_connection.IsConnected)
            {
                await this.Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                await Navigation.PopAsync(false);
                return;
            }
            await BuscarTermosAdesaoBolsa();
        }

        #endregion

        #region Métodos

        private async Task BuscarTermosAdesaoBolsa()
        {

            try
            {
                IsBusy = true;
                // If Origem equals the string form of TipoAcessoHelper.APP.GetHashCode(),
                // SeqVinculo is used as the login; otherwise UserNameAluno is used, together with
                // the stored password and origin.
                ApplicationAlunoProperties.TokenAluno = TokenHelper.Renew(ApplicationAlunoProperties.Origem == TipoAcessoHelper.APP.GetHashCode().ToString() ? ApplicationAlunoProperties.SeqVinculo : ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
                var termos = await _dadosFinanceirosService.BuscarTermoConcessaoBolsa(ApplicationAlunoProperties.TokenAluno);

                // A null or empty result shows a notice and leaves the page instead of showing an
                // empty list.
                if (termos == null || !termos.Any())
                {
                    await this.Message.Show(this["SELLEZOAviso"], "Não existem termos de adesão de bolsa.", this["SMCOK"]);
                    await Navigation.PopAsync(false);
                    return;
                }
                // The whole Items collection is replaced by the converted terms.
                Items = AlunosTermosConcessaoBolsaFactory.ToViewModelCollection(termos);
                IsBusy = false;
            }
            catch (UsuarioInvalidoException ex)
            {
                // For an invalid user, the saved credentials and the keep-connected flag are
                // cleared, and a new login navigation page becomes the app's main page.
                await Message.Show("Aviso", ex.Message, "OK");
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = String.Empty;
                ApplicationAlunoProperties.UserNameAluno = String.Empty;
                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new LoginAlunoPage()) { BarTextColor = Xamarin.Forms.Color.White };
            }
            catch (AlunoServiceErrorException ex)
            {
                // A service error returns to the previous page after showing the message.
                await Message.Show("Aviso", ex.Message, "OK");
                await Navigation.PopAsync(false);
            }
            catch (Exception ex)
            {
                // Any other error keeps the user on this page with the busy state cleared.
                IsBusy = false;
                await Message.Show("Aviso", ex.Message, "OK");
                return;
            }
        }

        private async Task NavegarParaURLAdesaoBolsa(AlunosTermosConcessaoBolsaViewModel termo)
        {
            try
            {
                this.IsBusy = true;
              // The URL is requested with the token, the group type and the sequence as strings,
              // then decrypted. The launch task goes to a discard rather than being awaited.
              var _ = Launcher.OpenAsync(SELLEZOSecTokenHelper.DecryptyForURL(await _dadosFinanceirosService.RecuperarUrlAdesaoDeBolsa(ApplicationAlunoProperties.TokenAluno, termo.TipoGrupoTermoConcessao.ToString(),termo.SeqTermoConcessaoBolsa.ToString())));
            }
            catch(Exception)
            {
                // A failure while fetching or decrypting the URL shows a message pointing to the
                // web portal.
                Message.Show("Aviso", "Não foi possível abrir o termo de adesão. Tente novamente pelo portal web do SGA", "OK");
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        private async Task RecarregarBuscaTermosAdesaoBolsa()
        {
            // The busy flag is cleared here, and BuscarTermosAdesaoBolsa sets it again when the
            // reload starts.
            IsBusy = false;
            await BuscarTermosAdesaoBolsa();
        }

        #endregion
    }
}
