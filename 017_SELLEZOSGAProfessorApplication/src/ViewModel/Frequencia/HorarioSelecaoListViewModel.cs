/*
 * Loads the sessions of the selected class and lets the teacher pick sessions and set the display
 * mode and all-present default. It then starts attendance. TurmaGradeSelecionada must be set
 * before the page appears, because loading dereferences its Turma. On each appearance, the
 * validation rule is registered and sessions are reloaded, and only then is IsBusy cleared.
 * FazerChamadaCommand copies the current choices into the shared IChamadaTurmaViewModel and
 * validates it. If it is valid, the command navigates to the student list with that same object;
 * otherwise it shows the validation message.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SELLEZO.Framework.Mobile.Service;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.Framework.Mobile.UI.Validation.Extension;
using SELLEZO.Framework.Mobile.UI.Validation;
using SELLEZO.Framework.Mobile.UI.Commands;
using System.Collections.ObjectModel;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    public class HorarioSelecaoListViewModel : SELLEZOBaseServiceViewModel, IHorarioSelecaoListViewModel
    {
        #region Variaveis

        private IHorarioAppService _horarioAppService;
        /// <summary>
        /// Supplies the class keys for the session query and the class and day copied into the
        /// attendance setup.
        /// </summary>
        private ITurmaGradeViewModel _turmaGradeSelecionada;
        private ICommand _selecionarTodosCommand;
        private ICommand _fazerChamadaCommand;
        private ICommand _exibirListaCommand;
        private ICommand _padraoTodosPresentesCommand;
        private HorarioSelecaoExibicaoViewModel _horarioExibicao;

        /// <summary>
        /// This public field backs Horarios, and writing it directly raises no change notification.
        /// </summary>
        public ObservableCollection<IHorarioViewModel> _horarios;
        private IHorarioViewModel _horarioSelecionado;
        /// <summary>
        /// Shared object that is filled, validated and handed on to the student list page.
        /// </summary>
        private IChamadaTurmaViewModel _chamadaTurmaViewModel;

        private bool _ehExibirLista;
        private bool _ehPadraoTodosPresentes;
        #endregion

        #region Propriedades

        public ITurmaGradeViewModel TurmaGradeSelecionada
        {
            get { return _turmaGradeSelecionada; }
            set
            {
                _turmaGradeSelecionada = value;
                RaisedPropertyChanged(() => TurmaGradeSelecionada);
            }
        }

        /// <summary>
        /// Horarios do aluno
        /// </summary>
        public ObservableCollection<IHorarioViewModel> Horarios
        {
            get { return _horarios; }
            set
            {
                _horarios = value;
                RaisedPropertyChanged(() => Horarios);
            }
        }

        public IHorarioViewModel HorarioSelecionado
        {
            get { return _horarioSelecionado; }
            set
            {
                _horarioSelecionado = value;
                // Assigning toggles the session's selection; a null value only clears it.
                if (_horarioSelecionado != null)
                    _horarioSelecionado.EhSelecionado = !_horarioSelecionado.EhSelecionado;
                RaisedPropertyChanged(() => HorarioSelecionado);
            }
        }

        public HorarioSelecaoExibicaoViewModel HorarioExibicao
        {
            get { return _horarioExibicao; }
            set
            {
                _horarioExibicao = value;
                RaisedPropertyChanged(() => HorarioExibicao);
            }
        }


        public bool EhExibirLista
        {
            get { return _ehExibirLista; }
            set
            {
                _ehExibirLista = value;
                RaisedPropertyChanged(() => EhExibirLista);
            }
        }

        public bool EhPadraoTodosPresentes
        {
            get
            {
                return _ehPadraoTodosPresentes;
            }
            set
            {
                _ehPadraoTodosPresentes = value;
                RaisedPropertyChanged(() => EhPadraoTodosPresentes);
            }
        }

        #endregion

        public HorarioSelecaoListViewModel(ISMCNavigationService nav,
            IHorarioAppService horarioAppService, IChamadaTurmaViewModel chamadaTurmaViewModel) : base(nav)
        {
            // Stays true until the first load finishes, so each command's can-execute returns
            // false until then.
            IsBusy = true;
            _horarioAppService = horarioAppService;
            _chamadaTurmaViewModel = chamadaTurmaViewModel;
            // List mode is the default until ExibirListaCommand toggles it.
            EhExibirLista = true;
        }

        /// <summary>
        /// Seleciona todas as aulas da combo.
        /// </summary>
        public ICommand SelecionarTodosCommand
        {
            get
            {
                return _selecionarTodosCommand ?? (_selecionarTodosCommand = new SELLEZORelayCommand(() =>
                {
                    if (Horarios.Count > 0)
                    {
                        // The first session's state decides the outcome for all sessions. For
                        // example, [true, false, true] becomes all false, and [false, true]
                        // becomes all true. An empty list is left untouched.
                        bool selecionado = Horarios[0].EhSelecionado;

                        foreach (var h in Horarios)
                        {
                            h.EhSelecionado = !selecionado;
                        }
                    }
                },
                () => !IsBusy));
            }
        }

        public ICommand FazerChamadaCommand
        {
            get
            {
                return _fazerChamadaCommand ?? (_fazerChamadaCommand = new SELLEZORelayCommand(async () =>
                {
                    // Null-conditional reads store null for the class, day or time when nothing is
                    // selected, instead of throwing.
                    _chamadaTurmaViewModel.EhExibirLista = EhExibirLista;
                    _chamadaTurmaViewModel.EhPadraoTodosPresentes = EhPadraoTodosPresentes;
                    _chamadaTurmaViewModel.Turma = TurmaGradeSelecionada?.Turma;
                    _chamadaTurmaViewModel.Dia = TurmaGradeSelecionada?.Grade?.DiaFormatado;
                    _chamadaTurmaViewModel.Horario = HorarioSelecionado?.Hora;
                    // The collection itself is passed, so selections made later on either screen
                    // are seen through both references.
                    _chamadaTurmaViewModel.Horarios = Horarios;
                    // Counts selected sessions. For example, 2 of 4 selected gives 2, which the
                    // validation then checks.
                    _chamadaTurmaViewModel.TotalHorariosSelecionados = Horarios.Count(c => c.EhSelecionado);

                    // Runs the rules registered in RegisterValidation against the values just
                    // copied, so the copy must come first.
                    if (_chamadaTurmaViewModel.IsValid())
                    {
                        await Navigation.PushAsync<IChamadaListPage, IChamadaListViewModel>((vm) =>
                        {
                            // The student list view model receives this same object, and its
                            // loading reads Turma and Horarios from it.
                            vm.ChamadaTurma = _chamadaTurmaViewModel;
                        });
                    }
                    else
                    {
                        // The title and button text come from resource keys, and the body is the
                        // validation error message.
                        await Message.Show(this["SELLEZOTituloMensagemAlerta"], _chamadaTurmaViewModel.ModelError, this["SMCOK"]);
                    }
                },
                () => !IsBusy));
            }
        }

        public ICommand ExibirListaCommand
        {
            get
            {
                return _exibirListaCommand ?? (_exibirListaCommand = new SELLEZORelayCommand(() =>
                {
                    EhExibirLista = !EhExibirLista;
                },
                () => !IsBusy));
            }
        }

        public ICommand PadraoTodosPresentesCommand
        {
            get
            {
                return _padraoTodosPresentesCommand ?? (_padraoTodosPresentesCommand = new SELLEZORelayCommand(() =>
                {
                    EhPadraoTodosPresentes = !EhPadraoTodosPresentes;
                },
                () => !IsBusy));
            }
        }

        public override async void OnAppearing()
        {
            // Validation is registered before the load, and both run on every appearance of the
            // page.
            base.OnAppearing();
            RegisterValidation();
            await CarregaHorarios();
            IsBusy = false;
        }

        /// <summary>
        /// Carrega os horarios que um aluno pode ter em dada turma
        /// </summary>
        /// <returns></returns>
        public async Task CarregaHorarios()
        {
            // The class sequence, year and semester from the selected grade key the query.
            IEnumerable<HorarioViewModel> horarios = await _horarioAppService.RecuperaHorariosTurma<HorarioViewModel>(TurmaGradeSelecionada.Turma.SeqTurma, TurmaGradeSelecionada.Turma.AnoTurma, TurmaGradeSelecionada.Turma.SemestreTurma);

            // An empty result sets Horarios to an empty list, so Count in the commands returns zero.
            if (horarios.Any())
            {
                // Each appearance replaces the collection with a fresh one from the service, so
                // earlier selections are not carried over.
                Horarios = ObservableCollectionFactory.Create<IHorarioViewModel>(horarios);
            }
            else
            {
                Horarios = new ObservableCollection<IHorarioViewModel>();
            }
        }

        private void RegisterValidation()
        {
            // The rule targets the attendance setup's selected count with threshold 1 and a
            // localized message. FazerChamadaCommand sets that count before IsValid runs.
            _chamadaTurmaViewModel.AddValidation<SELLEZOMoreThanValue>(() => _chamadaTurmaViewModel.TotalHorariosSelecionados, 1, this["SELLEZOSelecaoHorarioChamada"]);
        }

    }
}
