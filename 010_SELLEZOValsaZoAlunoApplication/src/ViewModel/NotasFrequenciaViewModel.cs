/*
 * Shows one student's record for a selected class. It fetches the class data through the class
 * service, builds the summary view model and the activity list from it, and turns on the
 * absence-correction area when there are absences. The class to show is set in
 * DisciplinaSelecionada, either by the caller or from a push notification carrying codTurma.
 * OnAppearing loads it when nothing is held yet or the held data belongs to another class. Loading
 * passes through a connectivity check into one method that LoadSource also calls, and service
 * errors lead to logout, to leaving the page or to a plain message. The absence command hands the
 * loaded data to the correction page.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using System;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.Framework.Mobile.Core;
using System.Collections.ObjectModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Aluno.Services;
using System.Windows.Input;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class NotasFrequenciaViewModel : SELLEZOBaseListViewModel<AtividadeViewModel>, INotasFrequenciaViewModel, INavigationFromPush
    {
        #region [ Serviço ]

        private IAlunoTurmaService _alunoTurmaService;
        private IDisciplinaService _disciplinaService;

        #endregion

        #region Comandos
        private ICommand _retificacaoDeFaltaCommand;
        /// <summary>
        /// Created on first read and cached, so the view always binds the same command; the lambda
        /// starts NavigateToRetificacaoDeFalta without awaiting it.
        /// </summary>
        public ICommand RetificacaoDeFaltaCommand => _retificacaoDeFaltaCommand ??
                                                     (_retificacaoDeFaltaCommand =
                                                         new Command(() =>
                                                         {
                                                             NavigateToRetificacaoDeFalta();
                                                         }));

        #endregion

        public string DescricaoDaDisciplina { get; set; }

        #region [ Propriedades ]

        private AlunoTurmaViewModel _alunoTurmaViewModel;
        private long _codTurma;
        private bool _isPullToRefreshBusy;


        private bool _isEnabledRetificacaoDeFalta;
        /// <summary>
        /// Each load resets this to false and sets it true again only when the class has absences
        /// and Origem is "1".
        /// </summary>
        public bool IsEnabledRetificacaoDeFalta
        {
            get { return _isEnabledRetificacaoDeFalta; }
            set
            {
                _isEnabledRetificacaoDeFalta = value;
                RaisedPropertyChanged(() => IsEnabledRetificacaoDeFalta);
            }
        }
        private bool _NaoHaItems;

        /// <summary>
        /// True when the loaded class has no activities; also forced true on user or service
        /// errors, but left unchanged by other exceptions.
        /// </summary>
        public bool NaoHaItems
        {
            get { return _NaoHaItems; }
            set
            {
                _NaoHaItems = value;
                RaisedPropertyChanged(() => NaoHaItems);
            }
        }

        private ISMCConnectivity _connection;
        public DisciplinaViewModel DisciplinaSelecionada { get; set; }

        public AlunoTurmaViewModel AlunoTurmaViewModel
        {
            get { return _alunoTurmaViewModel; }
            set
            {
                _alunoTurmaViewModel = value;
                RaisedPropertyChanged(() => AlunoTurmaViewModel);
            }
        }
        public bool IsPullToRefreshBusy
        {
            get { return _isPullToRefreshBusy; }
            set
            {
                _isPullToRefreshBusy = value;
                RaisedPropertyChanged(() => IsPullToRefreshBusy);
            }
        }



        #endregion

        #region [ Construtor ]

        /// <summary>
        /// The page starts busy, and IsBusy is cleared only in the finally block of a load attempt.
        /// If OnAppearing finds no connection, it shows the network message and IsBusy stays true.
        /// </summary>
        public NotasFrequenciaViewModel(ISMCNavigationService navigation, IAlunoTurmaService alunoTurmaService, IDisciplinaService disciplinaService, ISMCConnectivity connection) : base(navigation)
        {
            _alunoTurmaService = alunoTurmaService;
            _connection = connection;
            _disciplinaService = disciplinaService;

            this.IsBusy = true;
        }

        #endregion [ Construtor ]

        public override async void OnAppearing()
        {
            // When DisciplinaSelecionada is null the comparison below is true, so ExecutarServico
            // runs, but BuscarInformacoesDaPagina then skips the fetch.
            base.OnAppearing();
            {
                // Loads only once: after a successful load, coming back to the page does not
                // refetch. LoadSource is the way to reload.
                // The instance is shared by every class, so another class loads again.
                if (this.AlunoTurmaViewModel == null || this.AlunoTurmaViewModel.CodTurma != DisciplinaSelecionada?.CodTurma)
                {
                    await ExecutarServico();
                }
            }
        }

        private async Task ExecutarServico()
        {
            // When offline, the user gets the localized network warning and nothing is fetched.
            if (_connection.IsConnected)
            {
                await BuscarInformacoesDaPagina();
            }
            else
            {
                await this.Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
            }
        }
        private async Task BuscarInformacoesDaPagina()
        {
            try
            {
                // A class code of zero or less skips the fetch, for example the 0 that a push with
                // a null parameter yields; the finally block still clears the busy flags.
                if (DisciplinaSelecionada != null && DisciplinaSelecionada.CodTurma > 0)
                {
                    this.IsBusy = true;
                    IsPullToRefreshBusy = true;

                    // The token is renewed from the stored user name, password and Origem on every
                    // load.
                    var alunoTurma = await _alunoTurmaService.RecuperaAlunoTurma(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem), DisciplinaSelecionada.CodTurma);
                    DescricaoDaDisciplina = DisciplinaSelecionada.NomeDisciplina;
                    // The name comes from the selection, not from the service result, and is
                    // written onto the result before the factory maps it.
                    alunoTurma.NomeDisciplina = DescricaoDaDisciplina;
                    var alunoTurmaViewModel = AlunoTurmaViewModelFactory.Create(alunoTurma);
                    // OnAppearing compares this CodTurma with the selection to decide whether to
                    // load again.
                    alunoTurmaViewModel.CodTurma = DisciplinaSelecionada.CodTurma;
                    AlunoTurmaViewModel = alunoTurmaViewModel;
                    IsEnabledRetificacaoDeFalta = false;

                    if (alunoTurma.Faltas > 0)
                    {
                        // Example: Faltas 2 with Origem "1" enables the area; Faltas 2 with any
                        // other Origem, or Faltas 0, leaves it off.
                        if (ApplicationAlunoProperties.Origem == "1")
                        {
                            //Habilita a area retificação de falta
                            IsEnabledRetificacaoDeFalta = true;
                        }
                    }
                    // A class without activities shows an empty list.
                    base.Items = new ObservableCollection<AtividadeViewModel>(AtividadeViewModelFactory.ToViewModelCollection(alunoTurma.Atividades));
                    NaoHaItems = !alunoTurma.Atividades.Any();

                }
            }
            catch (UsuarioInvalidoException usoex)
            {
                // An invalid user ends the session: the stored credentials and keep-connected flag
                // are cleared and the login page becomes the root inside a new NavigationPage.
                NaoHaItems = true;
                await this.Message.Show("Aviso", usoex.Message, "OK");
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage())
                {
                    BarTextColor = Xamarin.Forms.Color.White
                };
            }
            catch (AlunoServiceErrorException asex)
            {
                NaoHaItems = true;
                await this.Message.Show("Aviso", asex.Message, "OK");
                // A service error closes this page without animation after the message.
                await this.Navigation.PopAsync(false);
            }
            catch (Exception ex)
            {
                // Any other failure only shows its message, and the page and any earlier data stay
                // in place.
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                IsPullToRefreshBusy = false;
                this.IsBusy = false;
            }


        }

        public async Task NavigateFromPushTo(object parameter)
        {
            try
            {
                DisciplinaSelecionada = new DisciplinaViewModel();
                // Convert.ToInt64 turns a null parameter into 0 and throws FormatException for
                // non-numeric text, which the catch rethrows. Only CodTurma is set on the new
                // selection, so NomeDisciplina is not filled here.
                DisciplinaSelecionada.CodTurma = Convert.ToInt64(parameter);
                // Nothing is fetched here. The load happens when OnAppearing sees a class code
                // that differs from the held data.
                await Task.FromResult(0);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            // The "codTurma" entry of the notification is passed to the object overload.
            var codTurmaParametro = nDictionary["codTurma"];
            await NavigateFromPushTo(codTurmaParametro);
        }

        public async Task NavigateToRetificacaoDeFalta()

        {
            // With no absences recorded, the user gets a notice and no page is pushed.
            if (AlunoTurmaViewModel.Faltas == 0)
            {
                await this.Message.Show("Atenção", "Nenhuma falta registrada", "Ok");
                return;
            }
            await this.Navigation.PushAsync<IListaDeFaltasRetificacaoPage, IListaDeFaltasRetificacaoViewModel>(vm =>
            {
                vm.AlunoTurma = AlunoTurmaViewModel;
                vm.DisciplinaSelecionada = DisciplinaSelecionada;

            });
        }

        public async Task LoadSource()
        {
            // Reloads every time, skipping both the connectivity check and the class comparison in
            // OnAppearing.
            await BuscarInformacoesDaPagina();
        }

    }
}
