using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    /// <summary>
    /// Turmas do vínculo no ciclo letivo atual, agrupadas por semestre. Serve às abas Notas (abre o
    /// detalhe da nota) e Material (IsMaterialDidatico, abre o material didático da turma). Sem
    /// vínculo escolhido, abre a escolha do vínculo.
    /// </summary>
    public class TurmaStrictoSensuViewModel : StrictoSensuViewModel<TurmaStrictoSensuDTO>, ITurmaStrictoSensuViewModel
    {
        #region [ var´s ]

        private readonly ITurmaStrictoSensuService _turmaService;
        private bool _isMaterialDidatico;
        private string _titulo;
        private ObservableCollection<SELLEZOObservableGroupCollection<string, TurmaStrictoSensuDTO>> _listaDeTurmas;
        private TurmaStrictoSensuDTO _turmaSelecionada;
        private ICommand _notificacaoCommand;
        private ICommand _institucionalCommand;

        /// <summary>
        /// Vínculo e ciclo da última carga; a lista só é buscada de novo quando mudam.
        /// </summary>
        private string _vinculoCarregado;

        /// <summary>
        /// A escolha do vínculo abre sozinha uma vez só; depois fica no item "Vínculo" da barra.
        /// </summary>
        private bool _vinculoSolicitado;

        #endregion var´s

        #region [ Properties ]

        public bool IsMaterialDidatico
        {
            get { return _isMaterialDidatico; }
            set { _isMaterialDidatico = value; RaisedPropertyChanged(() => IsMaterialDidatico); }
        }

        public string Titulo
        {
            get { return _titulo; }
            set { _titulo = value; RaisedPropertyChanged(() => Titulo); }
        }

        public ObservableCollection<SELLEZOObservableGroupCollection<string, TurmaStrictoSensuDTO>> ListaDeTurmas
        {
            get { return _listaDeTurmas; }
            set { _listaDeTurmas = value; RaisedPropertyChanged(() => ListaDeTurmas); }
        }

        /// <summary>
        /// Turma tocada: abre o material didático ou o detalhe da nota. A página volta a seleção a
        /// null, o que não navega.
        /// </summary>
        public TurmaStrictoSensuDTO TurmaSelecionada
        {
            get { return _turmaSelecionada; }
            set
            {
                _turmaSelecionada = value;
                if (_turmaSelecionada != null)
                {
                    var turma = _turmaSelecionada;
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await AbrirTurma(turma);
                    });
                }
                RaisedPropertyChanged(() => TurmaSelecionada);
            }
        }

        public ICommand NotificacaoCommand
        {
            get
            {
                return _notificacaoCommand ?? (_notificacaoCommand = new Command(async () =>
                {
                    await Navigation.PushAsync<INotificacaoListPage, INotificacaoListViewModel>();
                }));
            }
        }

        public ICommand InstitucionalCommand
        {
            get
            {
                return _institucionalCommand ?? (_institucionalCommand = new Command(() =>
                {
                    MessagingCenter.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
                }));
            }
        }

        #endregion Properties

        #region [ Construtor ]

        public TurmaStrictoSensuViewModel(ISMCNavigationService navigation, ITurmaStrictoSensuService turmaService)
            : base(navigation)
        {
            _turmaService = turmaService;
            IsBusy = true;
        }

        #endregion Construtor

        #region [ Métodos ]

        public override void OnAppearing()
        {
            base.OnAppearing();

            Device.BeginInvokeOnMainThread(async () =>
            {
                await CarregarTurmas();
            });
        }

        /// <summary>
        /// Sem vínculo, abre a escolha (uma vez). Com vínculo, busca as turmas quando o vínculo ou o
        /// ciclo mudou desde a última carga; senão só desliga o indicador que a barra ligou.
        /// </summary>
        private async Task CarregarTurmas()
        {
            try
            {
                if (string.IsNullOrEmpty(ApplicationAlunoProperties.SeqVinculo))
                {
                    IsBusy = false;
                    if (!_vinculoSolicitado)
                    {
                        _vinculoSolicitado = true;
                        await Navigation.PushModalAsync<ISelecionarInstituicaoDeEnsinoPage, ISelecionarInstituicaoDeEnsinoViewModel>();
                    }
                    return;
                }

                var vinculo = ApplicationAlunoProperties.SeqVinculo + "|" + ApplicationAlunoProperties.SeqCicloLetivoStrictoSensu;
                if (vinculo == _vinculoCarregado)
                {
                    IsBusy = false;
                    return;
                }

                // Um vínculo guardado de uma sessão anterior vale como escolhido: a aba Notas pede a
                // linha do tempo dele, como a escolha do vínculo faz.
                if (_vinculoCarregado == null && !_vinculoSolicitado && !IsMaterialDidatico)
                {
                    MessagingCenter.Send("carregarLinhaDoTempo", "carregarLinhaDoTempo");
                }

                _vinculoSolicitado = true;
                _vinculoCarregado = vinculo;
                ListaDeTurmas = null;

                // O token do vínculo fica em TokenAluno para o detalhe da nota e o material abertos
                // desta lista.
                var token = TokenHelper.Renew(ApplicationAlunoProperties.SeqVinculo, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
                ApplicationAlunoProperties.TokenAluno = token;

                var turmas = await TryExecuteWithLoadingIndicatorsAsync(() =>
                    _turmaService.BuscaTurmas(token, ApplicationAlunoProperties.SeqPessoaAtuacaoStrictoSensu, ApplicationAlunoProperties.SeqCicloLetivoStrictoSensu, IsMaterialDidatico));

                if (turmas == null)
                {
                    // Carga que falhou: a próxima aparição tenta de novo.
                    _vinculoCarregado = null;
                }

                if (VerificarNaoHaItems(turmas))
                {
                    return;
                }

                foreach (var turma in turmas)
                {
                    turma.Key = turma.DescricaoSemestre;
                }

                ListaDeTurmas = new ObservableCollection<SELLEZOObservableGroupCollection<string, TurmaStrictoSensuDTO>>(
                    turmas.OrderByDescending(t => t.SequencialParaOrdenacao)
                        .GroupBy(t => t.Key)
                        .Select(g => new SELLEZOObservableGroupCollection<string, TurmaStrictoSensuDTO>(g)));
            }
            catch (Exception ex)
            {
                IsBusy = false;
                await Message.Show("Aviso", ex.Message, "OK");
            }
        }

        private async Task AbrirTurma(TurmaStrictoSensuDTO turma)
        {
            if (IsMaterialDidatico)
            {
                await Navigation.PushAsync<IListaDeMaterialStrictoSensuPage, IListaDeMaterialStrictoSensuViewModel>(vm =>
                {
                    vm.TurmaSelecionada = turma;
                });
            }
            else
            {
                await Navigation.PushAsync<IDetalheDaNotaStrictoSensuPage, IDetalheDaNotaStrictoSensuViewModel>(vm =>
                {
                    vm.TurmaSelecionada = turma;
                });
            }
        }

        #endregion Métodos
    }
}
