/*
 * Drives a screen with two tabs for one selected class: its assessments and its students. On
 * appearing, both lists are loaded through the class service, but only when both are null.
 * Assessments load first, and students load only if that step did not fail; the screen then
 * switches to the assessments tab. MostraAvaliacao and MostraAlunos swap visibility, colors and
 * the search icon between the tabs, and tapping a row sets a selection property whose setter
 * starts navigation to a detail page. IsBusy is shared by every operation, both as the spinner and
 * as a guard against overlapping navigation, while _falhaAoCarregarAvaliacoes carries a load
 * failure from the loaders back to their callers.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Factory;
using SELLEZO.SGAProfessor.Services.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using static SELLEZO.Framework.Mobile.IoC.SELLEZOIocContainer;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Notas
{
    /// <summary>
    /// TurmaSelecionada must be set before the page appears, because OnAppearing and every loader
    /// and action below read its fields without a null check.
    /// </summary>
    public class ApuracaoListViewModel : SELLEZOBaseServiceViewModel, IApuracaoListViewModel
    {
        private ObservableCollection<AvaliacaoViewModel> _listaAvaliacao;
        private ObservableCollection<AlunoViewModel> _listaAlunos;
        private AvaliacaoViewModel _avaliacaoSelecionada;
        private AlunoViewModel _alunoSelecionado;
        /// <summary>
        /// Starts as the magnifier icon. MostraAvaliacao clears it and MostraAlunos restores it, so
        /// the icon shows only while the students tab is active.
        /// </summary>
        private string _iconePesquisa = "ico_lupa.png";
        private Color _opcaoAlunoColorBackgroundColor;
        private Color _opcaoAlunoTextColor;
        private Color _opcaoAvalicaoTextColor;
        private Color _opcaoAvaliacaoColorBackgroundColor;
        private bool _listaAvaliacaoVisibilidade;
        private bool _listaAlunoVisibilidade;
        private ISMCConnectivity _connectivity;
        private bool _isPullToRefreshBusy;
        private TurmaViewModel _turmaSelecionada;
        private IApuracaoAppService _apuracaoService;
        private bool _isSegmentControlVisible = true;
        /// <summary>
        /// Set to true when loading assessments throws, in which case the page has already been
        /// popped. Callers reset it to false before loading and read it afterwards to decide
        /// whether to go on and load students.
        /// </summary>
        private bool _falhaAoCarregarAvaliacoes;
        /// <summary>
        /// Expression-bodied, so the IoC container is asked for a repository on every read, which
        /// in OnDisappearing means once per student photo saved.
        /// </summary>
        private IAlunoRepository _alunoRepository => Current.Create<IAlunoRepository>();
        public ITurmaAppService TurmaAppService { get; set; }
        private bool _permiteFechamentoDiario;
        /// <summary>
        /// Copied from the selected class at the end of OnAppearing, after the lists have been
        /// loaded or found already present.
        /// </summary>
        public bool PermiteFechamentoDiario
        {
            get
            {
                return _permiteFechamentoDiario;
            }
            set
            {
                _permiteFechamentoDiario = value;
                RaisedPropertyChanged(() => PermiteFechamentoDiario);
            }
        }

        private bool _sincronizaEAD;
        /// <summary>
        /// Copied from the selected class at the end of OnAppearing, together with
        /// PermiteFechamentoDiario.
        /// </summary>
        public bool SincronizaEAD
        {
            get
            {
                return _sincronizaEAD;
            }
            set
            {
                _sincronizaEAD = value;
                RaisedPropertyChanged(() => SincronizaEAD);
            }
        }
        public string IconePesquisa
        {
            get
            {
                return _iconePesquisa;
            }
            set
            {
                _iconePesquisa = value;
                RaisedPropertyChanged(() => IconePesquisa);
            }
        }

        public TurmaViewModel TurmaSelecionada
        {
            get { return _turmaSelecionada; }
            set
            {
                // The view model is a singleton: another class drops the lists of the previous
                // one, so OnAppearing loads this class's assessments and students.
                if (_turmaSelecionada?.SeqTurma != value?.SeqTurma)
                {
                    ListaAvaliacao = null;
                    ListaAlunos = null;
                }
                // Assigning a class with the same SeqTurma keeps both lists and only raises the
                // notification. For example, 10 to 10 keeps them, 10 to 12 drops them, and null to
                // a class with any SeqTurma also drops them.
                _turmaSelecionada = value;
                RaisedPropertyChanged(() => TurmaSelecionada);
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

        public ObservableCollection<AvaliacaoViewModel> ListaAvaliacao
        {
            get { return _listaAvaliacao; }
            set
            {
                _listaAvaliacao = value;
                RaisedPropertyChanged(() => ListaAvaliacao);
            }
        }

        public Color OpcaoAlunoBackgroundColor
        {
            get{ return _opcaoAlunoColorBackgroundColor; }
            set
            {
                _opcaoAlunoColorBackgroundColor = value;
                RaisedPropertyChanged(() => OpcaoAlunoBackgroundColor);
            }
        }

        public Color OpcaoAvaliacaoBackgroundColor
        {
            get { return _opcaoAvaliacaoColorBackgroundColor; }
            set
            {
                _opcaoAvaliacaoColorBackgroundColor = value;
                RaisedPropertyChanged(() => OpcaoAvaliacaoBackgroundColor);
            }
        }

        public Color OpcaoAvalicaoTextColor
        {
            get { return _opcaoAvalicaoTextColor; }
            set
            {
                _opcaoAvalicaoTextColor = value;
                RaisedPropertyChanged(() => OpcaoAvalicaoTextColor);
            }
        }

        public Color OpcaoAlunoTextColor
        {
            get { return _opcaoAlunoTextColor; }
            set
            {
                _opcaoAlunoTextColor = value;
                RaisedPropertyChanged(() => OpcaoAlunoTextColor);
            }
        }

        public bool ListaAvaliacaoVisibilidade
        {
            get { return _listaAvaliacaoVisibilidade; }
            set
            {
                _listaAvaliacaoVisibilidade = value;
                RaisedPropertyChanged(() => ListaAvaliacaoVisibilidade);
            }
        }

        public bool ListaAlunosVisibilidade
        {
            get { return _listaAlunoVisibilidade; }
            set
            {
                _listaAlunoVisibilidade = value;
                RaisedPropertyChanged(() => ListaAlunosVisibilidade);
            }
        }

        public ObservableCollection<AlunoViewModel> ListaAlunos
        {
            get { return _listaAlunos; }
            set
            {
                _listaAlunos = value;
                RaisedPropertyChanged(() => ListaAlunos);
            }
        }
      
        /// <summary>
        /// Works as a tap handler. A non-null value starts CarregaPaginaDeNota without awaiting it,
        /// then the field is reset to null and the change is raised. The list therefore shows no
        /// selection, and a later tap on the same assessment sets the property again.
        /// </summary>
        public AvaliacaoViewModel AvaliacaoSelecionada
        {
            get { return _avaliacaoSelecionada; }
            set
            {
                _avaliacaoSelecionada = value;
                if (_avaliacaoSelecionada != null)
                {
                    CarregaPaginaDeNota(_avaliacaoSelecionada).ConfigureAwait(false);
                }
                _avaliacaoSelecionada = null;              
                RaisedPropertyChanged(() => AvaliacaoSelecionada);
            }
        }

        /// <summary>
        /// Same tap-handler pattern as AvaliacaoSelecionada: a non-null student starts
        /// CarregaDetalheDoAluno unawaited, and the field returns to null straight away.
        /// </summary>
        public AlunoViewModel AlunoSelecionado
        {
            get { return _alunoSelecionado; }
            set
            {
                _alunoSelecionado = value;
                if (_alunoSelecionado != null)
                {
                    CarregaDetalheDoAluno(_alunoSelecionado).ConfigureAwait(false);
                }
                _alunoSelecionado = null;
                RaisedPropertyChanged(() => AlunoSelecionado);
            }
        }

        /// <summary>
        /// Dependencies come from the caller; only the student repository is resolved from the
        /// container.
        /// </summary>
        public ApuracaoListViewModel(ISMCNavigationService navigation, ITurmaAppService turmaService, IApuracaoAppService apuracaoService, ISMCConnectivity connectivity) : base(navigation)
        {
            // Starts busy so the indicator shows from construction. OnAppearing clears the flag
            // either after loading or at once when both lists are already held.
            IsBusy = true;
           
            TurmaAppService = turmaService;
            _connectivity = connectivity;
            _apuracaoService = apuracaoService;
        }

        public override void OnDisappearing()
        {
            try
            {
                // When the page goes away, each student with a non-empty Base64 photo is stored
                // through the repository, keyed by CodigoPessoa. Any exception is swallowed so
                // that base.OnDisappearing still runs.
                if(ListaAlunos != null && ListaAlunos.Any())
                {
                    foreach (var aluno in ListaAlunos)
                    {
                        if (!string.IsNullOrEmpty(aluno.ImagemBase64))
                        {
                            _alunoRepository.SalvaImagemDoAluno(AlunoFactory.New(aluno.ImagemBase64, aluno.CodigoPessoa));
                        }
                    }
                }
            }catch { }
            base.OnDisappearing();
        }
        private ICommand _mostraAvaliacaoCommand;

        public ICommand MostraAvaliacaoCommand
        {
            // Commands are created on first read and cached, so every binding receives the same
            // instance.
            get { return _mostraAvaliacaoCommand ?? (_mostraAvaliacaoCommand = new Command(() => MostraAvaliacao())); }
        }

        private ICommand _forceRefreshCommand;

        public ICommand ForceRefreshCommand
        {
            // The pull-to-refresh path forwards isPullToRefresh = true down to the class service.
            // Unlike AtualizarListaDeApuracao, it reloads only assessments and never students.
            get { return _forceRefreshCommand ?? (_forceRefreshCommand = new Command(async () => { await CarregarAvaliacoesAlunos(true); })); }
        }
        private ICommand _mostraAlunosCommand;
        private ICommand _fecharDiario;
        private ICommand _atualizarEAD;

        public ICommand MostraAlunosCommand
        {
            get { return _mostraAlunosCommand ?? (_mostraAlunosCommand = new Command(() => MostraAlunos())); }
        }

        private ICommand _cadastroDeAvaliacaoCommand;

        public ICommand CadastroDeAvaliacaoCommand
        {
            get { return _cadastroDeAvaliacaoCommand ?? (_cadastroDeAvaliacaoCommand = new Command(async () => await CadastroDeAvaliacao())); }
        }

        public ICommand FecharDiarioCommand
        {
            get
            {
                // The second lambda is CanExecute. A Xamarin.Forms Command evaluates it when
                // queried and is told to re-query only through ChangeCanExecute.
                return _fecharDiario ?? (_fecharDiario = new Command(async () => await FecharDiario(), () => !IsBusy));
            }
        }
        public ICommand AtualizarEADCommand
        {
            get
            {
                // Built like FecharDiarioCommand, with the same CanExecute on IsBusy.
                return _atualizarEAD ?? (_atualizarEAD = new Command(async () => await AtualizarDataEAD(), () => !IsBusy));
            }
        }
        public bool IsSegmentControlVisible
        {
            get
            {
                return _isSegmentControlVisible;
            }
            set
            {
                _isSegmentControlVisible = value;
                RaisedPropertyChanged(() => IsSegmentControlVisible);
            }
        }
        public override async void OnAppearing()
        {
            base.OnAppearing();

            // A class flagged DisciplinaSemNota hides the control that switches between the
            // assessments and students tabs.
            if (TurmaSelecionada.DisciplinaSemNota)
            {
                IsSegmentControlVisible = false;
            }


            try
            {

                // Loading happens only when both lists are null, which is the case on first
                // appearance or after TurmaSelecionada moved to a different class. Returning from
                // a detail page keeps the lists already loaded. Exceptions from loading are
                // swallowed here.
                if(ListaAlunos == null && ListaAvaliacao == null)
                {
                    await AtualizarListaDeApuracao();
                }
                else
                {
                    IsBusy = false;
                }
            }
            catch { }

            // Runs whether or not loading succeeded, so TurmaSelecionada must still be non-null
            // here.
            PermiteFechamentoDiario = TurmaSelecionada.PermiteFechamentoDiario;
            SincronizaEAD = TurmaSelecionada.SincronizaEAD;

        }
        public async Task AtualizarListaDeApuracao()
        {
            IsBusy = true;
            _falhaAoCarregarAvaliacoes = false;
            // Assessments go first. If they fail, the page has already been popped, so students
            // are not requested.
            await CarregarAvaliacoesAlunos(isPullToRefresh: false);
            if (!_falhaAoCarregarAvaliacoes)
                await RecuperarAlunos();
            // Re-assigning the same class raises its change notification. The SeqTurma is
            // unchanged, so the lists just loaded are kept.
            TurmaSelecionada = TurmaSelecionada;
            // A full reload always ends on the assessments tab.
            MostraAvaliacao();

            IsBusy = false;
        }

        /// <summary>
        /// Selects the assessments tab. It shows the assessment list, hides the student list, gives
        /// the assessments option white text on the accent color and the students option the
        /// reverse, and clears the search icon.
        /// </summary>
        public void MostraAvaliacao()
        {
            IsPullToRefreshBusy = true;
            ListaAvaliacaoVisibilidade = true;
            ListaAlunosVisibilidade = false;
            OpcaoAvalicaoTextColor = Color.White;
            OpcaoAvaliacaoBackgroundColor = Color.FromHex("#ca5117");
            OpcaoAlunoTextColor = Color.FromHex("#ca5117");
            OpcaoAlunoBackgroundColor = Color.White;
            IconePesquisa = string.Empty;
            IsPullToRefreshBusy = false;
        }

        /// <summary>
        /// Mirror of MostraAvaliacao for the students tab, which also restores the magnifier icon.
        /// </summary>
        public void MostraAlunos()
        {
            IsPullToRefreshBusy = true;
            ListaAvaliacaoVisibilidade = false;
            ListaAlunosVisibilidade = true;
            OpcaoAvalicaoTextColor = Color.FromHex("#ca5117");
            OpcaoAvaliacaoBackgroundColor = Color.White;
            OpcaoAlunoTextColor = Color.White;
            OpcaoAlunoBackgroundColor = Color.FromHex("#ca5117");
            IconePesquisa = "ico_lupa.png";
            IsPullToRefreshBusy = false;
        }

        /// <summary>
        /// Checks connectivity first. When offline, no request is made: the assessments tab is
        /// shown, a network warning appears, and the lists stay as they were.
        /// </summary>
        private async Task CarregarAvaliacoesAlunos(bool isPullToRefresh = false)
        {
            try
            {
                IsBusy = true;
                IsPullToRefreshBusy = true;

                if (_connectivity.IsConnected)
                {
                    await RecuperarAvaliacao(isPullToRefresh).ConfigureAwait(false);
                }
                else
                {
                    MostraAvaliacao();
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                }


                IsPullToRefreshBusy = false;
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Anything escaping RecuperarAvaliacao marks the failure, shows a warning and pops
                // this page without animation.
                IsBusy = false;

                _falhaAoCarregarAvaliacoes = true;
                await Message.Show(this["SELLEZOAviso"], this["SELLEZOFalhaAoRecuperarAvaliacao"], this["SMCOK"]);

                await Navigation.PopAsync(false);
            }
        }
       
        /// <summary>
        /// Prefills a new assessment with the class year, semester and SeqTurma. It is handed, with
        /// the class, to the registration page's view model through the initializer callback.
        /// </summary>
        private async Task CadastroDeAvaliacao()
        {
            var avaliacao = new AvaliacaoViewModel
            {
                SemestreTurma = TurmaSelecionada.SemestreTurma,
                AnoTurma = TurmaSelecionada.AnoTurma,
                SeqTurma = TurmaSelecionada.SeqTurma,
            };

            await Navigation.PushAsync<IAvaliacaoCadastroPage, IAvaliacaoCadastroViewModel>(vm =>
            {
                vm.TurmaSelecionada = TurmaSelecionada;
                vm.AvaliacaoSelecionada = avaliacao;
            });

          
        }

        /// <summary>
        /// Fetches the assessment again by SeqAvaliacao, converted to int, and passes the fetched
        /// object to the registration page rather than the list row that was given.
        /// </summary>
        public async Task AlterarAvaliacao(AvaliacaoViewModel avaliacao)
        {
            avaliacao = await _apuracaoService.BuscarAvaliacao<AvaliacaoViewModel>(Convert.ToInt32(avaliacao.SeqAvaliacao));
            await Navigation.PushAsync<IAvaliacaoCadastroPage, IAvaliacaoCadastroViewModel>(vm =>
            {
                vm.TurmaSelecionada = TurmaSelecionada;
                vm.AvaliacaoSelecionada = avaliacao;
            });
        }

        /// <summary>
        /// Requests assessments by the class keys SeqTurma, Codigo, year and semester. A
        /// ServiceException goes to ValidarMensagemEnvidaPeloServidor and does not set the failure
        /// flag, so AtualizarListaDeApuracao still goes on to load students.
        /// </summary>
        public async Task RecuperarAvaliacao(bool isPullToRefresh = false)
        {
            try
            {
                IsPullToRefreshBusy = true;
                IsBusy = true;

                var avaliacoes = await TurmaAppService.RecuperaAvaliacaoPorTurma<AvaliacaoViewModel>
                    (TurmaSelecionada.SeqTurma, TurmaSelecionada.Codigo, TurmaSelecionada.AnoTurma, TurmaSelecionada.SemestreTurma, isPullToRefresh);

                // A null or empty result leaves ListaAvaliacao as it was, which after a class
                // change means it stays null.
                if (avaliacoes != null && avaliacoes.Any())
                {
                    VerificaDisciplinaSemNota(avaliacoes);
                    ListaAvaliacao?.Clear();
                    // The old collection is cleared before being replaced, so anything still
                    // holding it sees it empty. Items are sorted by SeqAvaliacao, so 7, 3, 5
                    // becomes 3, 5, 7.
                    ListaAvaliacao = ObservableCollectionFactory.Create(avaliacoes.OrderBy(p => p.SeqAvaliacao).ToList());
                }

                IsPullToRefreshBusy = false;
                IsBusy = false;
            }
            catch (ServiceException e)
            {
                ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, e.Message);
            }
            catch (Exception ex)
            {
                IsPullToRefreshBusy = false;
                IsBusy = false;

                _falhaAoCarregarAvaliacoes = true;
                await Message.Show(this["SELLEZOErro"], this["SELLEZOErroAoRecuperarAvaliacao"], "OK");
                await Navigation.PopAsync(false);
            }
        }

        /// <summary>
        /// Copies the class flag onto the first assessment only. The only caller passes a non-empty
        /// sequence, so FirstOrDefault never yields null there. That call happens before sorting,
        /// so the flagged item is the first in service order, not necessarily the lowest
        /// SeqAvaliacao.
        /// </summary>
        public void VerificaDisciplinaSemNota(IEnumerable<AvaliacaoViewModel> listaDeavaliacao)
        {
            if (TurmaSelecionada.DisciplinaSemNota)
            {
                listaDeavaliacao.FirstOrDefault().DisciplinaSemNota = TurmaSelecionada.DisciplinaSemNota;
            }

        }
        /// <summary>
        /// Loads students by SeqTurma, year and semester and sorts them by NomeAluno. An empty or
        /// null result keeps the previous list, and any exception shows an error and pops the page.
        /// </summary>
        public async Task RecuperarAlunos()
        {
            try
            {
                IsBusy = true;
                IsPullToRefreshBusy = true;
                var listaDeAlunos = await TurmaAppService.RecuperaAlunosPorTurma<AlunoViewModel>(TurmaSelecionada.SeqTurma, TurmaSelecionada.AnoTurma, TurmaSelecionada.SemestreTurma);

                if (listaDeAlunos != null && listaDeAlunos.Any())
                {
                    ListaAlunos = ObservableCollectionFactory.Create(listaDeAlunos.OrderBy(p => p.NomeAluno));
                }

                IsPullToRefreshBusy = false;
                IsBusy = false;

            }
            catch (Exception ex)
            {
                IsPullToRefreshBusy = false;
                IsBusy = false;
                await Message.Show(this["SELLEZOErro"], this["SELLEZOErroAoRecuperarAlunos"], "OK");
                await Navigation.PopAsync(false);
            }
        }

        /// <summary>
        /// The IsBusy check drops taps while another operation runs. After a one-second pause, it
        /// navigates only when students are loaded, and otherwise shows a warning instead.
        /// </summary>
        private async Task CarregaPaginaDeNota(AvaliacaoViewModel avaliacao)
        {
            if (!IsBusy)
            {
                IsBusy = true;

                await Task.Delay(1000);

                if (ListaAlunos != null && ListaAlunos.Any())
                {
                    // DisciplinaSemNota selects the status page and any other class the grade
                    // page. Both receive the class, the assessment and a List copy of the
                    // students, made with ToList, rather than the ObservableCollection itself.
                    if(TurmaSelecionada.DisciplinaSemNota)
                    {
                        await Navigation.PushAsync<IApuracaoPorListaDeAlunosStatusPage, IApuracaoPorListaDeAlunosViewModel>(vm =>
                        {
                            vm.TurmaSelecionada = TurmaSelecionada;
                            vm.AvaliacaoSelecionada = avaliacao;
                            vm.ListaAlunos = ListaAlunos.ToList();

                        });
                    }
                    else
                    {
                        await Navigation.PushAsync<IApuracaoPorListaDeAlunosPage, IApuracaoPorListaDeAlunosViewModel>(vm =>
                        {
                            vm.TurmaSelecionada = TurmaSelecionada;
                            vm.AvaliacaoSelecionada = avaliacao;
                            vm.ListaAlunos = ListaAlunos.ToList();

                        });
                    }
                    
                }
                else
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZOAlunosNaoEncontrado"], this["SMCOK"]);
                }

                IsBusy = false;
            }
        }

        /// <summary>
        /// Opens the student's grades page only when assessments are loaded. With none, nothing is
        /// shown and IsBusy is simply released.
        /// </summary>
        private async Task CarregaDetalheDoAluno(AlunoViewModel aluno)
        {
            if (!IsBusy)
            {
                IsBusy = true;

                if (ListaAvaliacao != null && ListaAvaliacao.Any())
                {
                    await Navigation.PushAsync<INotaPorListaDeAvalicaoPage, INotaPorListaDeAvalicaoViewModel>(vm =>
                    {
                        vm.AlunoCorrente = aluno;
                        vm.TurmaSelecionada = TurmaSelecionada;

                    });
                }

                IsBusy = false;
            }
        }

        /// <summary>
        /// Asks for confirmation, then sends a renewed token, year, semester, SeqTurma and the
        /// user's CodigoPessoa. A null or empty reply counts as success, and any other text is
        /// shown as the error. IsBusy stays true while the dialog is open, and a declined dialog
        /// just releases it.
        /// </summary>
        private async Task FecharDiario()
        {
            try
            {
                IsBusy = true;
                if (await Message.Show(this["SELLEZOAviso"], this["SELLEZOFecharDiario"], this["SELLEZOSim"], this["SELLEZONao"]))
                {

                    var erro = await TurmaAppService.FecharDiario(TokenHelper.Renew(ApplicationPropertiesProfessor.UserName, ApplicationPropertiesProfessor.Password, "1"), TurmaSelecionada.AnoTurma, TurmaSelecionada.SemestreTurma, Convert.ToInt32(TurmaSelecionada.SeqTurma), Convert.ToInt32(ApplicationPropertiesProfessor.CodigoPessoa));
                    if (string.IsNullOrEmpty(erro))
                    {
                        await Message.Show(this["SELLEZOAviso"], this["SELLEZODiarioFechadoComSucesso"], this["SMCOK"]);
                        // On success, the in-memory class is marked closed and has grade entry and
                        // closing disabled. "AtualizarTurmas" is broadcast through MessagingCenter
                        // for any subscriber, and this page is popped.
                        TurmaSelecionada.PermiteFechamentoDiario = false;
                        TurmaSelecionada.PermiteLancamentoNota = false;
                        TurmaSelecionada.FechaDiarioWeb = 0;
                        TurmaSelecionada.DiarioFechado = true;

                        MessagingCenter.Send<string>("AtualizarTurmas", "AtualizarTurmas");

                        await Navigation.PopAsync(false);
                    }
                    else
                    {
                        await Message.Show(this["SELLEZOAviso"], erro, this["SMCOK"]);

                    }
                }
                IsBusy = false;
            }
            catch (ServiceException e)
            {
                await Message.Show(this["SELLEZOAviso"], e.Message, this["SMCOK"]);
                IsBusy = false;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions show a fixed Portuguese message instead of a localized
                // key.
                await Message.Show(this["SELLEZOAviso"], "Erro ao fechar diário.", this["SMCOK"]);
                IsBusy = false;
            }
        }
        /// <summary>
        /// After a confirmed EAD update, it reloads assessments with the refresh flag, then
        /// students unless that failed, and re-reads the class from the professor's classes for the
        /// app's year and semester. When offline, the class is not re-read, but the success message
        /// still shows.
        /// </summary>
        private async Task AtualizarDataEAD()
        {
            try
            {
                IsBusy = true;
                if (await Message.Show(this["SELLEZOAviso"], this["SELLEZOAtualizarEAD"], this["SELLEZOSim"], this["SELLEZONao"]))
                {

                    var erro = await TurmaAppService.AtualizarEAD(TokenHelper.Renew(ApplicationPropertiesProfessor.UserName, ApplicationPropertiesProfessor.Password, "1"), TurmaSelecionada.AnoTurma, TurmaSelecionada.SemestreTurma, Convert.ToInt32(TurmaSelecionada.SeqTurma));
                    if (string.IsNullOrEmpty(erro))
                    {         
                        _falhaAoCarregarAvaliacoes = false;
                        // Calls RecuperarAvaliacao directly, bypassing the connectivity check in
                        // CarregarAvaliacoesAlunos, with isPullToRefresh set to true.
                        await RecuperarAvaliacao(true);
                        if (!_falhaAoCarregarAvaliacoes)
                            await RecuperarAlunos();
                        IsBusy = true;
                        IsPullToRefreshBusy = true;
                        if (_connectivity.IsConnected)
                        {
                            // The professor's classes are fetched with the last argument false and
                            // filtered to the one whose SeqTurma matches the current class.
                            var turmaSelecionada = (from p in await TurmaAppService.RecuperaTodasTurmasPorProfessor<TurmaViewModel>
                                                        (ApplicationPropertiesProfessor.NumeroMatricula, ApplicationPropertiesProfessor.SemestreApp, ApplicationPropertiesProfessor.AnoApp, false)
                                                    where p.SeqTurma == TurmaSelecionada.SeqTurma
                                                    select p).FirstOrDefault();
                            // The fetched class has the same SeqTurma, so the setter keeps the
                            // lists just reloaded while fields such as DataAtualizacaoEAD take the
                            // server's values.
                            TurmaSelecionada = turmaSelecionada;
                            TurmaSelecionada.DataAtualizacaoEAD = turmaSelecionada.DataAtualizacaoEAD;
                            MessagingCenter.Send<string>("AtualizarTurmas", "AtualizarTurmas");
                        }
                        
                        await Message.Show(this["SELLEZOAviso"], this["SMCEADAtualizadoComSucesso"], this["SMCOK"]);
                        IsBusy = false;
                        IsPullToRefreshBusy = false;
                    }
                    else
                    {
                        await Message.Show(this["SELLEZOAviso"], erro, this["SMCOK"]);
                    }
                }
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
            catch (ServiceException e)
            {
                await Message.Show(this["SELLEZOAviso"], e.Message, this["SMCOK"]);
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
            catch (Exception ex)
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZOErroAtualizarEAD"], this["SMCOK"]);
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or see its exceptions. It confirms with
        /// the user, deletes through the assessment service, treats a null or empty reply as
        /// success and then reloads the assessments without the refresh flag.
        /// </summary>
        public async void ExcluirAvaliacao(int seqAvaliacao)
        {
            try
            {
                IsBusy = true;
                if (await Message.Show(this["SELLEZOAviso"], this["SELLEZOExcluirAvaliacao"], this["SELLEZOSim"], this["SELLEZONao"]))
                {
                    var erro = await _apuracaoService.ExcluirAvaliacao(seqAvaliacao);
                    if (string.IsNullOrEmpty(erro))
                    {
                        await Message.Show(this["SELLEZOAviso"], this["SELLEZOAvaliacaoExcluida"], this["SMCOK"]);

                        // Removing locally matters because RecuperarAvaliacao keeps the old list
                        // when the service returns none. Deleting the only assessment would
                        // otherwise leave it on screen. When no item matches, Remove receives null
                        // and removes nothing.
                        ListaAvaliacao.Remove(ListaAvaliacao.Where(p => p.SeqAvaliacao == seqAvaliacao).FirstOrDefault());

                        // Reloads through the connectivity-checked path. Only assessments are
                        // refreshed here, and student data stays as loaded.
                        await CarregarAvaliacoesAlunos();
                    }
                    else
                    {
                        await Message.Show(this["SELLEZOAviso"], erro, this["SMCOK"]);
                    }
                }
                IsBusy = false;
            }
            catch (ServiceException e)
            {
                await Message.Show(this["SELLEZOAviso"], e.Message, this["SMCOK"]);
                IsBusy = false;
            }
            catch (Exception ex)
            {

                await Message.Show(this["SELLEZOAviso"], this["SELLEZOErroAoExcluirAvaliacao"], this["SMCOK"]);
                IsBusy = false;
            }
        }
    }
}
