/*
 * Lists the student's absences in the chosen subject and opens a correction request for the one
 * tapped. Each OnAppearing resets the tap counter and reloads the list through IAlunoTurmaService
 * on the main thread, so coming back from a request shows fresh data. Selecting an absence with a
 * nonzero SeqAula runs AbrirRetificacao once. That method either shows the server's validation
 * message or pushes the correction page modally with AlunoTurma and the absence.
 * DisciplinaSelecionada must be set before the page appears; otherwise the load fails and its
 * error is shown as a notice.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.RetificarFalta
{
    /// <summary>
    /// Lista as faltas do aluno na disciplina escolhida; tocar uma falta abre a solicitação de
    /// retificação dela (nova ou a já enviada).
    /// </summary>
    public class ListaDeFaltasRetificacaoViewModel : SELLEZOBaseListViewModel<FaltaDTO>, IListaDeFaltasRetificacaoViewModel
    {
        #region [ Propriedades ]

        private readonly IAlunoTurmaService _alunoTurmaService;
        private readonly ISMCConnectivity _connectivity;
        private bool _naoHaItems;
        /// <summary>
        /// Counts qualifying taps since the last reset; only the first one navigates. It is reset
        /// on OnAppearing and when an absence is refused, but not after a successful push, so
        /// further taps stay ignored until the list appears again.
        /// </summary>
        private int _tapCounter;

        private AlunoTurmaViewModel _alunoTurma;
        private DisciplinaViewModel _disciplinaSelecionada;

        public AlunoTurmaViewModel AlunoTurma
        {
            get { return _alunoTurma; }
            set
            {
                _alunoTurma = value;
                RaisedPropertyChanged(() => AlunoTurma);
            }
        }

        public DisciplinaViewModel DisciplinaSelecionada
        {
            get { return _disciplinaSelecionada; }
            set
            {
                _disciplinaSelecionada = value;
                RaisedPropertyChanged(() => DisciplinaSelecionada);
            }
        }

        public bool NaoHaItems
        {
            get { return _naoHaItems; }
            set
            {
                _naoHaItems = value;
                RaisedPropertyChanged(() => NaoHaItems);
            }
        }

        /// <summary>
        /// A falta tocada abre a solicitação de retificação; só o primeiro toque navega até a lista
        /// aparecer de novo.
        /// </summary>
        public override FaltaDTO SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                base.SelectedItem = value;

                // The test uses value rather than base.SelectedItem; an absence whose SeqAula is 0
                // can be selected but never opens anything.
                if (value != null && value.SeqAula != 0)
                {
                    ++_tapCounter;
                    if (_tapCounter == 1)
                        Device.BeginInvokeOnMainThread(async () => await AbrirRetificacao(value));
                }
            }
        }

        #endregion

        #region [ Construtores ]

        public ListaDeFaltasRetificacaoViewModel(ISMCNavigationService navigation, IAlunoTurmaService alunoTurmaService, ISMCConnectivity connectivity)
            : base(navigation)
        {
            _alunoTurmaService = alunoTurmaService;
            _connectivity = connectivity;
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Recarrega a lista a cada vez que a página aparece, inclusive ao voltar de uma solicitação.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            _tapCounter = 0;
            // Posted to the main thread dispatcher, so OnAppearing returns without waiting for the
            // network call.
            Device.BeginInvokeOnMainThread(async () => await CarregarFaltas());
        }

        private async Task CarregarFaltas()
        {
            // When offline, a notice is shown and the current Items stay as they were.
            if (!_connectivity.IsConnected)
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                return;
            }

            // Skips the reload while another one is still running.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                // The token is renewed from the stored student credentials; the student's user
                // name and the subject code, as text, select the absences.
                var faltas = await _alunoTurmaService.RecuperarFaltas(
                    TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"),
                    ApplicationAlunoProperties.UserNameAluno,
                    DisciplinaSelecionada.CodDiciplina.ToString());

                // A null result becomes an empty list, so NaoHaItems is true both for a null reply
                // and for no absences; 3 returned absences give NaoHaItems false.
                Items = new ObservableCollection<FaltaDTO>(faltas ?? Enumerable.Empty<FaltaDTO>());
                NaoHaItems = !Items.Any();
            }
            catch (UsuarioInvalidoException ex)
            {
                await Message.Show("Aviso", ex.Message, "OK");
                // The stored login is wiped and the login page becomes the root, so the user must
                // sign in again.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage())
                {
                    BarTextColor = Color.White
                };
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

        /// <summary>
        /// Abre a solicitação da falta. Uma falta sem solicitação enviada e que não permite registrar
        /// mostra a mensagem de validação do servidor.
        /// </summary>
        private async Task AbrirRetificacao(FaltaDTO falta)
        {
            // Refused only when registering isn't allowed and no request exists; a null or empty
            // FaltaComRetificacao counts as no request. An absence that already has a request
            // opens even when PermiteRegistrarRetificacao is false.
            if (!falta.PermiteRegistrarRetificacao && (falta.FaltaComRetificacao == null || !falta.FaltaComRetificacao.Any()))
            {
                await Message.Show("Aviso", falta.MensagemMobileValidacao, "OK");
                // Reset so the user can tap another absence after closing the notice.
                _tapCounter = 0;
                return;
            }

            // The initializer copies the enrollment and the tapped absence into the request page's
            // view model.
            await Navigation.PushModalAsync<IRetificacaoDeFaltaPage, IRetificacaoDeFaltaViewModel>(vm =>
            {
                vm.AlunoTurma = AlunoTurma;
                vm.Falta = falta;
            });
        }

        #endregion
    }
}
