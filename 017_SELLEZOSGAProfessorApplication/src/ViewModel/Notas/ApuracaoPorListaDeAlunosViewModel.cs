/*
 * Loads every student's grade row for the selected assessment and class, then saves the whole list
 * in one batch. OnAppearing calls RecuperaAlunos, which needs AvaliacaoSelecionada,
 * TurmaSelecionada and ListaAlunos set beforehand. It copies class flags and the assessment value
 * onto each NotaViewModel, fills name, person code and photo from the matching ListaAlunos entry,
 * and publishes the list sorted by name. SalvarCommand exports ListaAvaliacao through
 * IApuracaoAppService only while the injected connectivity reports a connection, then pops the
 * page.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Factory;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Notas
{
    public class ApuracaoPorListaDeAlunosViewModel : SELLEZOBaseServiceViewModel, IApuracaoPorListaDeAlunosViewModel
    {
        /// <summary>
        /// Resolves a new instance from the container on each read; the methods below use the
        /// injected _connectivity instead.
        /// </summary>
        public ISMCConnectivity Connectivity
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<ISMCConnectivity>();
            }
        }

        /// <summary>
        /// Source of the names and photos merged into the grade rows; it must be assigned before
        /// the page appears.
        /// </summary>
        public List<AlunoViewModel> ListaAlunos { get; set; }

        public AvaliacaoViewModel AvaliacaoSelecionada
        {
            get { return _avaliacaoSelecionada; }
            set
            {
                _avaliacaoSelecionada = value;
                RaisedPropertyChanged(() => AvaliacaoSelecionada);
            }
        }

        public TurmaViewModel TurmaSelecionada
        {
            get { return _turmaSelecionada; }
            set
            {
                _turmaSelecionada = value;
                RaisedPropertyChanged(() => TurmaSelecionada);
            }
        }

        public ObservableCollection<NotaViewModel> ListaAvaliacao
        {
            get { return _listaAvaliacao; }
            set
            {
                _listaAvaliacao = value;
                RaisedPropertyChanged(() => ListaAvaliacao);
            }
        }

        #region Atributos

        private ObservableCollection<NotaViewModel> _listaAvaliacao;      
        private TurmaViewModel _turmaSelecionada;
        private AvaliacaoViewModel _avaliacaoSelecionada;
        private ITurmaAppService _turmaAppService;
        private IApuracaoAppService _avaliacaoAppService;
        private ISMCConnectivity _connectivity;
        private bool _exibeApuracaoSemNota;
        private Command _salvarCommand;
       

        #endregion

        #region [ Construtor ]

        public ApuracaoPorListaDeAlunosViewModel(ISMCNavigationService navigation, ITurmaAppService turmaAppService, IApuracaoAppService avaliacaoAppService, ISMCConnectivity connectivity) :
            base(navigation)
        {
            //Inicializa View Model
            IsBusy = true;

            _turmaAppService = turmaAppService;
            _avaliacaoAppService = avaliacaoAppService;
            _connectivity = connectivity;
        }

        #endregion

        #region [ Commands ]

        public Command SalvarCommand
        {
            get
            {
                // Created once and cached; its can-execute predicate returns false while IsBusy is
                // true.
                return _salvarCommand ?? (_salvarCommand = new Command(async () =>
                {
                    await SalvaListaDeAvaliacao();
                }, () => !IsBusy));
            }
        }

        #endregion

        #region [ Ciclo de vida ]

        /// <summary>
        /// async void, so the caller does not wait. RecuperaAlunos catches its own exceptions, and
        /// IsBusy is cleared afterwards on every path.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            await RecuperaAlunos();
            IsBusy = false;
        }

        #endregion

        #region [ Rotina ]
        private async Task SalvaListaDeAvaliacao()
        {
            try
            {
                // When offline, nothing is sent and the user stays on the page.
                if (_connectivity.IsConnected)
                {       
                    await ExportarApuracao();
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZONotasSalvasSincronizadas"], this["SMCOK"]);
                    await Navigation.PopAsync(false);

                }
                else
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                }
            }
            catch (ServiceException ex)
            {
                // Service errors pass the server's text to ValidarMensagemDoServidor; any other
                // failure shows a generic save-error text.
                ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, ex.Message);
            }
            catch (Exception)
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZOErroSalvarApuracaoNotas"], this["SMCOK"]);
            }
        }

        private async Task RecuperaAlunos()
        {
            try
            {
                if (_connectivity.IsConnected)
                {
                    var lista = await _turmaAppService.RecuperaTodosAlunosPorTurmaAvaliacao<NotaViewModel>
                        (Convert.ToInt32(AvaliacaoSelecionada.SeqAvaliacao), TurmaSelecionada.SeqTurma, TurmaSelecionada.AnoTurma, TurmaSelecionada.SemestreTurma);

                    foreach (var item in lista)
                    {
                        item.PermiteLancamentoNota = TurmaSelecionada.PermiteLancamentoNota;
                        item.ValorAvaliacao = Convert.ToDouble(AvaliacaoSelecionada.Valor?.Replace(".", ","));
                        item.DisciplinaSemNota = TurmaSelecionada.DisciplinaSemNota;

                        // Matched by CodigoAluno. A student missing from ListaAlunos keeps
                        // whatever name and photo the service row had, and a null ListaAlunos
                        // throws into the catch below.
                        var aluno = ListaAlunos.Where(p => p.CodigoAluno == item.CodigoAluno).FirstOrDefault();
                        if (aluno != null) {
                            item.NomeAluno = aluno.NomeAluno;
                            item.CodigoPessoa = aluno.CodigoPessoa;
                            item.ImagemAlunoApresentacao = aluno.ImagemAlunoApresentacao;
                         }

                    }
                    // Replaced as a whole collection, so the setter raises one change for
                    // ListaAvaliacao instead of one per item.
                    ListaAvaliacao = ObservableCollectionFactory.Create(lista.OrderBy(p=> p.NomeAluno));
                }
                else
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                // The raw exception text is shown to the user.
                await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
                IsBusy = false;
            }

        }

        /// <summary>
        /// The loading message is hidden on both the success and failure paths. The exception is
        /// rethrown so SalvaListaDeAvaliacao picks the message.
        /// </summary>
        private async Task ExportarApuracao()
        {
            var loadingMessage = DependencyService.Get<ILoadingMessage>();

            loadingMessage.Show(this["SELLEZOExportandoDados"]);
            try
            {
                await _avaliacaoAppService.SalvaApuracaoEmLote(ListaAvaliacao);
                loadingMessage.Hide();
            }
            catch (Exception ex) {
                loadingMessage.Hide();
                throw ex;
            }
        }

        #endregion
    }
}
