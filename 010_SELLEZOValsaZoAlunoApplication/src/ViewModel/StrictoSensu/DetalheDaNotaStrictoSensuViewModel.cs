/*
 * Loads the academic record for one selected class and exposes it for binding. When the page
 * appears, the load is queued on the main thread, and the service is called with the stored
 * student token, the stricto sensu acting-person sequence and the selected class's Seq. If the
 * service surfaces UsuarioInvalidoException, the saved login data is cleared and the app is sent
 * back to the login page. Any other exception is shown as a message. IsBusy is set in the
 * constructor and is cleared only after the load finishes, whether it succeeds or fails.
 */
using System;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.Framework.Mobile.Core;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    public class DetalheDaNotaStrictoSensuViewModel : StrictoSensuViewModel<HistoricoEscolar>, IDetalheDaNotaStrictoSensuViewModel
    {
        #region [ var´s ]

        ISMCConnectivity _connectivity;
        ITurmaStrictoSensuService _turmaService;
        TurmaStrictoSensuDTO _turmaSelecionada;
        HistoricoEscolar _historicoEscolar;
        #endregion var´s

        #region [ properties ]

        public string DescricaoConfiguracaoComponente
        {
            get;
            set;
        }

        public HistoricoEscolar HistoricoEscolar
        {
            get { return _historicoEscolar; }
            set { _historicoEscolar = value; RaisedPropertyChanged(() => HistoricoEscolar); }
        }

        public TurmaStrictoSensuDTO TurmaSelecionada
        {
            get { return _turmaSelecionada; }
            set { _turmaSelecionada = value; RaisedPropertyChanged(() => TurmaSelecionada); }
        }
        #endregion

        #region [ construtor ]
        public DetalheDaNotaStrictoSensuViewModel(ISMCNavigationService navigation, ISMCConnectivity connectivity, ITurmaStrictoSensuService turmaService)
            : base(navigation)
        {
            _connectivity = connectivity;
            _turmaService = turmaService;

            // The busy state starts on so the view shows loading until the first load clears it in
            // BuscarHistoricoEscolar.
            IsBusy = true;
        }

        #endregion

        #region [ methods ]

        /// <summary>
        /// TurmaSelecionada must be set before the page appears, because its Seq is read when the
        /// service lambda runs.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();

            // The load is queued on the main thread, so base.OnAppearing has already copied the
            // institution and cycle descriptions before the service call starts.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await BuscarHistoricoEscolar();
            });
        }

        private async Task BuscarHistoricoEscolar()
        {
            try
            {
                // TryExecuteWithAsync does not change IsBusy, so this method clears it itself in
                // the finally block.
                HistoricoEscolar = await TryExecuteWithAsync(() => _turmaService.BuscarHistoricoEscolar(ApplicationAlunoProperties.TokenAluno, ApplicationAlunoProperties.SeqPessoaAtuacaoStrictoSensu, TurmaSelecionada.Seq.ToString()));
            }                        
            catch (UsuarioInvalidoException u)
            {
                await Message.Show("Aviso", u.Message, "OK");
                // Turning off keep-connected and blanking the stored password, user name and
                // origins keeps the next start from logging in again with the rejected
                // credentials.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                ApplicationAlunoProperties.Origem = string.Empty;
                ApplicationAlunoProperties.OrigemLogin = string.Empty;
                // Replacing MainPage rather than pushing a page drops the whole navigation stack,
                // so Back cannot return to the student screens.
                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new LoginAlunoPage())
                { BarTextColor = Color.White };
            }

            catch (Exception ex)
            {
                await Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }
        
        #endregion

    }
}
