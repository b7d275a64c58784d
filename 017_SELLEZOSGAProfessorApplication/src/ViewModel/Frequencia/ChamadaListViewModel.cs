/*
 * Loads the students of the class chosen on the previous screen and lets the teacher mark
 * attendance, either as a list or as a carousel. The ChamadaTurma object must be assigned first,
 * because loading reads its Turma keys and Horarios and the view mode reads its flags. OnAppearing
 * loads the students only once per instance. Before the collection is published, each student gets
 * its pager text, its session list and the shared per-student command. While IsBusy is true, the
 * commands' can-execute predicates return false.
 */
using SELLEZO.Framework.Mobile.UI.Commands;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.SGAProfessor.Application.CustomControls.Enumerators;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    public class ChamadaListViewModel : SELLEZOBaseServiceViewModel, IChamadaListViewModel
    {
        /// <summary>
        /// Shared selection state filled by HorarioSelecaoListViewModel; it is dereferenced without
        /// null checks during loading.
        /// </summary>
        private IChamadaTurmaViewModel _chamadaTurma;
        private ObservableCollection<AlunoViewModel> _alunos;
        private ITurmaAppService _turmaAppService;
        private AlunoViewModel _alunoSelecionado;
        private string _borderColor = "#4d4d4d";
        private bool _ehExibirModoCarousel;
        private ICommand _modoVisualizacaoCommand;
        private ICommand _enviarDiarioCommand;
        private ICommand _fazerChamadaPorAlunoCommand;
        /// <summary>
        /// Set to true before the load is awaited, so the service query runs only once for each
        /// instance.
        /// </summary>
        private bool _isLoaded = false;

        public IChamadaTurmaViewModel ChamadaTurma
        {
            get { return _chamadaTurma; }
            set
            {
                _chamadaTurma = value;
                RaisedPropertyChanged(() => ChamadaTurma);
            }
        }

        public ObservableCollection<AlunoViewModel> Alunos
        {
            get { return _alunos; }
            set
            {
                _alunos = value;
                RaisedPropertyChanged(() => Alunos);
            }
        }

        public ChamadaListViewModel(ISMCNavigationService nav, ITurmaAppService turmaAppService) : base(nav)
        {
            // Stays true until the first OnAppearing finishes, so every relay command reports that
            // it cannot execute until then.
            IsBusy = true;
            _turmaAppService = turmaAppService;
        }

        public AlunoViewModel AlunoSelecionado
        {
            get { return _alunoSelecionado; }
            set
            {
                _alunoSelecionado = value;
                // Assigning a student toggles its selection, so picking the same student twice
                // marks and then unmarks it. A null value only clears the selection.
                if (_alunoSelecionado != null)
                    _alunoSelecionado.EhSelecionado = !_alunoSelecionado.EhSelecionado;
                // The notification is raised for Alunos, so bindings on the student collection
                // re-read their items after the toggle.
                RaisedPropertyChanged(() => Alunos);
            }
        }

        public bool EhExibirModoCarousel
        {
            get { return _ehExibirModoCarousel; }
            set
            {
                _ehExibirModoCarousel = value;
                RaisedPropertyChanged(() => EhExibirModoCarousel);
            }
        }

        public string BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                RaisedPropertyChanged(() => BorderColor);
            }
        }

        public ICommand ModoVisualizacaoCommand
        {
            get
            {
                return _modoVisualizacaoCommand ??
                    (_modoVisualizacaoCommand = new SELLEZORelayCommand(() =>
                    {
                        // Flips list mode on the shared ChamadaTurma and keeps the carousel flag
                        // as its inverse. For example, list true becomes list false and carousel
                        // true.
                        ChamadaTurma.EhExibirLista = !ChamadaTurma.EhExibirLista;
                        EhExibirModoCarousel = !ChamadaTurma.EhExibirLista;
                    },
                    () => !IsBusy));
            }
        }

        public ICommand EnviarDiarioCommand
        {
            get
            {
                return _enviarDiarioCommand ??
                       (_enviarDiarioCommand = new SELLEZORelayCommand(() => { }, () => !IsBusy));
            }
        }

        public ICommand FazerChamadaPorAlunoCommand
        {
            get
            {
                // Item1 is the marking value and Item2 is the student code. Because the command is
                // cached, every student's ProxyCommand points to this one instance.
                return _fazerChamadaPorAlunoCommand ?? (_fazerChamadaPorAlunoCommand = new Command<Tuple<int, string>>((info) =>
                 {
                     var aluno = BuscarAluno(info.Item2);
                     aluno.MarcacaoAtual = info.Item1;

                     // A marking of 1 stores FrequencyType.All. Any other value is stored
                     // unchanged, for example 3 stays 3.
                     if (info.Item1 == 1)
                     {
                         aluno.AplicarFrequencia = FrequencyType.All;
                     }
                     else
                     {
                         aluno.AplicarFrequencia = info.Item1;
                     }
                 }));
            }
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Captured before loading, because CarregarInformacaoesAluno sets _isLoaded and would
            // otherwise hide the first load.
            bool primeiraCarga = !_isLoaded;
            await CarregarInformacaoesAluno();
            // Later appearances pass null, so the all-present default is not applied again over
            // marks the teacher has already changed.
            DefineModoVisualizacao(primeiraCarga ? Alunos : null);
            IsBusy = false;
        }

        private async Task CarregarInformacaoesAluno()
        {
            if (!_isLoaded)
            {
                _isLoaded = true;
                await CarregaAlunosTurma();
            }
        }

        private void InformacoesComplementaresAlunos(IEnumerable<AlunoViewModel> alunos, ObservableCollection<IHorarioViewModel> horarios)
        {
            int index = 0;
            // Enumerates the source once, so the total in the pager matches the students that are
            // visited.
            var alunosCompletos = alunos.ToArray();
            int total = alunosCompletos.Length;

            foreach (var aluno in alunosCompletos)
            {
                // With three students this produces "1/3", "2/3" and "3/3".
                aluno.Paginador = $"{index + 1}/{total}";
                //Ao mudar o aluno, obrigatoriamente terá que carregar todos os horários da turma
                aluno.Horarios = ObservableCollectionFactory.Create(horarios);
                aluno.TotalMarcacaoChamada = horarios.Count(c => c.EhSelecionado) + 1; //Deve aparecer no DropdownList o total de marcação + 1
                aluno.ProxyCommand = FazerChamadaPorAlunoCommand;
                index++;
            }
        }

        private AlunoViewModel BuscarAluno(string codigoAluno)
        {
            // Returns the first student whose code matches, or null when none does.
            return Alunos.FirstOrDefault(c => c.CodigoAluno == codigoAluno);
        }

        private void DefineModoVisualizacao(ObservableCollection<AlunoViewModel> alunos)
        {
            // Runs only when the default is on and a collection is given. Each student is then set
            // selected, for example every one of 25.
            if (ChamadaTurma.EhPadraoTodosPresentes && alunos != null)
                foreach (var aluno in alunos)
                {
                    aluno.EhSelecionado = ChamadaTurma.EhPadraoTodosPresentes;
                }

            // Either branch leaves EhExibirModoCarousel as the inverse of EhExibirLista.
            if (ChamadaTurma.EhExibirLista)
            {
                EhExibirModoCarousel = false;
            }
            else
            {
                EhExibirModoCarousel = !ChamadaTurma.EhExibirLista;
            }
        }

        /// <summary>
        /// Carrega os alunos atrelados em uma determinada turma.
        /// </summary>
        /// <returns></returns>
        public async Task CarregaAlunosTurma()
        {
            // The class sequence, year and semester of ChamadaTurma.Turma key the query.
            var aluno = await _turmaAppService.RecuperaAlunosPorTurma<AlunoViewModel>(ChamadaTurma.Turma.SeqTurma, ChamadaTurma.Turma.AnoTurma, ChamadaTurma.Turma.SemestreTurma);

            // When the result is empty, Alunos keeps its previous value, which is null on the
            // first load.
            if (aluno.Any())
            {
                // Students are completed before they are wrapped, so the published collection
                // already holds configured items.
                InformacoesComplementaresAlunos(aluno, _chamadaTurma.Horarios);
                Alunos = ObservableCollectionFactory.Create(aluno);
            }
        }
    }
}
