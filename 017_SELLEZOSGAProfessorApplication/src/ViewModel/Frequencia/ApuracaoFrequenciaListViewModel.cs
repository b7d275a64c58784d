using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.CustomControls.Arguments;
using SELLEZO.SGAProfessor.Application.Enumerators;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Core.DTO.Frequencia;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Exceptions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Frequencia
{
    /// <summary>
    /// Lançamento da frequência de uma aula: os alunos da aula (do SQLite, preenchido pela
    /// sincronização), as faltas de cada um, o envio ao servidor (ou a gravação no dispositivo
    /// quando offline) e o encerramento da chamada.
    /// </summary>
    public class ApuracaoFrequenciaListViewModel : SELLEZOBaseListViewModel<AlunoAulaFrequenciaViewModel>, IApuracaoFrequenciaListViewModel
    {
        #region [ Field ]

        private readonly IFrequenciaAppService _frequenciaAppService;

        private readonly ISMCConnectivity _connectivity;

        private AulaFrequenciaApuracaoViewModel _aulaFrequenciaApuracao;

        private string _turmaNomeDisciplina;

        private int _paginaAtual;

        /// <summary>
        /// Aula cujos alunos estão em Items; outra aula faz a lista ser carregada de novo.
        /// </summary>
        private int? _seqAulaCarregada;

        private bool _salvando;

        private ICommand _salvarCommand;

        private ICommand _encerrarChamadaCommand;

        private ICommand _alterarFrequenciaCommand;

        #endregion

        #region [ Construtores ]

        public ApuracaoFrequenciaListViewModel(ISMCNavigationService navigation, IFrequenciaAppService frequenciaAppService, ISMCConnectivity connectivity)
            : base(navigation)
        {
            _frequenciaAppService = frequenciaAppService;
            _connectivity = connectivity;
            base.SelectedItem = null;
        }

        #endregion

        #region [ Getter & Setter ]

        /// <summary>
        /// A aula escolhida na lista de aulas. Trocar de aula limpa os alunos da aula anterior.
        /// </summary>
        public AulaFrequenciaApuracaoViewModel AulaFrequenciaApuracao
        {
            get { return _aulaFrequenciaApuracao; }
            set
            {
                _aulaFrequenciaApuracao = value;

                if (value == null || value.SeqAula != _seqAulaCarregada)
                {
                    _seqAulaCarregada = null;
                    Items = new ObservableCollection<AlunoAulaFrequenciaViewModel>();
                    PaginaAtual = 0;
                }

                RaisedPropertyChanged(() => AulaFrequenciaApuracao);
                RaisedPropertyChanged(() => PermiteLancamentoFrequencia);
                RaisedPropertyChanged(() => PermiteEncerrarChamada);
            }
        }

        public string TurmaNomeDisciplina
        {
            get { return _turmaNomeDisciplina; }
            set
            {
                _turmaNomeDisciplina = value;
                RaisedPropertyChanged(() => TurmaNomeDisciplina);
            }
        }

        /// <summary>
        /// Aluno mostrado, contado a partir de 1 (0 sem alunos).
        /// </summary>
        public int PaginaAtual
        {
            get { return _paginaAtual; }
            set
            {
                _paginaAtual = value;
                RaisedPropertyChanged(() => PaginaAtual);
                RaisedPropertyChanged(() => PosicaoAtual);
                RaisedPropertyChanged(() => Paginacao);
            }
        }

        /// <summary>
        /// Posição do carrossel (a partir de 0), ligada nos dois sentidos a PaginaAtual.
        /// </summary>
        public int PosicaoAtual
        {
            get { return PaginaAtual > 0 ? PaginaAtual - 1 : 0; }
            set
            {
                if (value + 1 != PaginaAtual)
                {
                    DefinePaginacaoAlunoAtual(value + 1);
                }
            }
        }

        /// <summary>
        /// Por exemplo "3 de 25"; vazio sem alunos.
        /// </summary>
        public string Paginacao
        {
            get { return Items != null && Items.Any() ? string.Format("{0} de {1}", PaginaAtual, Items.Count) : string.Empty; }
        }

        /// <summary>
        /// A aula ainda aceita lançamento de frequência (prazo da chamada).
        /// </summary>
        public bool PermiteLancamentoFrequencia
        {
            get { return AulaFrequenciaApuracao != null && AulaFrequenciaApuracao.PermiteLancamentoFrequencia; }
        }

        public bool PermiteEncerrarChamada
        {
            get { return AulaFrequenciaApuracao != null && AulaFrequenciaApuracao.PermiteEncerrarChamada; }
        }

        /// <summary>
        /// Envia a frequência da aula ao servidor, ou a grava no dispositivo quando não consegue.
        /// </summary>
        public ICommand SalvarCommand
        {
            get { return _salvarCommand ?? (_salvarCommand = new Command(async () => await SalvarFrequencia(true))); }
        }

        public ICommand EncerrarChamadaCommand
        {
            get { return _encerrarChamadaCommand ?? (_encerrarChamadaCommand = new Command(async () => await EncerrarChamada())); }
        }

        /// <summary>
        /// Comando de cada aluno (via ViewmodelPropertiesHelper): um toque no controle de
        /// frequência marca o aluno como alterado.
        /// </summary>
        public ICommand AlterarFrequenciaCommand
        {
            get
            {
                return _alterarFrequenciaCommand ?? (_alterarFrequenciaCommand = new Command<FrequencyEventArgs>(e =>
                {
                    var aluno = e?.ViewModel as AlunoAulaFrequenciaViewModel;
                    if (aluno != null)
                    {
                        aluno.ItemAlterado = true;
                    }
                }));
            }
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Carrega os alunos da aula; ao voltar de uma sub-página (avaliações da aula) com a mesma
        /// aula, mantém a lista e o aluno em que estava.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            if (AulaFrequenciaApuracao == null)
            {
                return;
            }

            if (_seqAulaCarregada == AulaFrequenciaApuracao.SeqAula && Items != null && Items.Any())
            {
                RaisedPropertyChanged(() => PosicaoAtual);
                return;
            }

            await CarregarAlunos();
        }

        public void DefinePaginacaoAlunoAtual(int paginaAtual)
        {
            PaginaAtual = paginaAtual;
        }

        /// <summary>
        /// Salva sem esperar: as mensagens do salvamento aparecem depois que a tela foi fechada.
        /// </summary>
        public void SalvaAlteracaoAoSairDaTela()
        {
            if (Items != null && Items.Any(p => p.ItemAlterado))
            {
                SalvarFrequencia(true).ConfigureAwait(false);
            }
        }

        private async Task CarregarAlunos()
        {
            try
            {
                IsBusy = true;

                // Parâmetros lidos pela fábrica: [1] exibir em lista, [2] permite lançamento.
                var propriedades = ViewmodelPropertiesHelper.ApplyToCurrentContext(AlterarFrequenciaCommand,
                                        AulaFrequenciaApuracao.SeqAula,
                                        AulaFrequenciaApuracao.EhExibirLista,
                                        AulaFrequenciaApuracao.PermiteLancamentoFrequencia);

                var alunos = await _frequenciaAppService.BuscarApuracaoFrequenciaAula(AulaFrequenciaApuracao.SeqAula, AulaFrequenciaApuracao.SeqTurma,
                                        propriedades, false, !_connectivity.IsConnected);

                Items = new ObservableCollection<AlunoAulaFrequenciaViewModel>(alunos?.OrderBy(p => p.NomeAluno) ?? Enumerable.Empty<AlunoAulaFrequenciaViewModel>());
                _seqAulaCarregada = AulaFrequenciaApuracao.SeqAula;
                PaginaAtual = Items.Any() ? 1 : 0;
            }
            catch (Exception ex)
            {
                await Message.Show(this["SELLEZOAviso"], "Ocorreu um erro ao recuperar os alunos da aula. " + ex.Message, this["SMCOK"]);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Envia as faltas de todos os alunos da aula (sem falta informada conta como presente).
        /// Retorna true só quando o servidor gravou; senão a frequência fica salva no dispositivo
        /// para ser enviada depois.
        /// </summary>
        private async Task<bool> SalvarFrequencia(bool exibirMensagem)
        {
            if (_salvando || Items == null || !Items.Any() || !PermiteLancamentoFrequencia)
            {
                return false;
            }

            try
            {
                _salvando = true;
                IsBusy = true;

                var codigoPessoaProfessor = Convert.ToInt32(ApplicationPropertiesProfessor.CodigoPessoa);
                List<FrequenciaAlunoParametroDTO> frequencias = Items.Select(p => new FrequenciaAlunoParametroDTO
                {
                    SeqAula = AulaFrequenciaApuracao.SeqAula,
                    CodAluno = p.CodigoAluno,
                    NumFaltas = p.QuantidadeFaltaAluno ?? 0,
                    CodPessoaProfessor = codigoPessoaProfessor
                }).ToList();

                bool salvoNoServidor;
                try
                {
                    salvoNoServidor = await _frequenciaAppService.SalvarFrequenciaAluno(ApplicationPropertiesProfessor.Token, frequencias);
                }
                catch (UserInvalidException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // O serviço grava no dispositivo antes de repassar a falha.
                    salvoNoServidor = false;
                }

                foreach (var item in Items)
                {
                    item.ItemAlterado = false;
                }

                AulaFrequenciaApuracao.SalvoSomenteLocal = !salvoNoServidor;

                // A lista de aulas e a de turmas mostram o novo status ao voltar.
                AulasTurmaListViewModel.FrequenciaStatus = FrequenciaActionStatus.Executed;
                MessagingCenter.Send<string>("AtualizarTurmasFrequencia", "AtualizarTurmasFrequencia");

                IsBusy = false;

                if (exibirMensagem)
                {
                    await Message.Show(this["SELLEZOAviso"],
                        salvoNoServidor
                            ? "Frequência salva com sucesso."
                            : "A frequência não foi enviada ao servidor e ficou salva apenas no dispositivo. Salve novamente quando estiver conectado para enviá-la.",
                        this["SMCOK"]);
                }

                return salvoNoServidor;
            }
            catch (UserInvalidException exception)
            {
                await Message.Show("Aviso", exception.Message, "OK");
                ApplicationPropertiesProfessor.KeepConnected = false;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginPage()) { BarTextColor = Color.White };
                return false;
            }
            finally
            {
                IsBusy = false;
                _salvando = false;
            }
        }

        /// <summary>
        /// Só online: envia a frequência atual e encerra a chamada da aula no servidor; depois
        /// volta para a lista de aulas.
        /// </summary>
        private async Task EncerrarChamada()
        {
            if (!PermiteEncerrarChamada || _salvando)
            {
                return;
            }

            if (!_connectivity.IsConnected)
            {
                await Message.Show(this["SELLEZOAviso"], "Funcionalidade disponível somente online. Verifique sua conexão com a internet.", this["SMCOK"]);
                return;
            }

            if (!await Message.Show(this["SELLEZOAviso"], "Deseja encerrar a chamada desta aula?", "Sim", "Não"))
            {
                return;
            }

            if (PermiteLancamentoFrequencia && !await SalvarFrequencia(false))
            {
                await Message.Show(this["SELLEZOAviso"], "Não foi possível enviar a frequência ao servidor; a chamada não foi encerrada.", this["SMCOK"]);
                return;
            }

            try
            {
                IsBusy = true;

                var encerrada = await _frequenciaAppService.EncerrarChamada(ApplicationPropertiesProfessor.Token, AulaFrequenciaApuracao.SeqAula);

                IsBusy = false;

                if (encerrada)
                {
                    AulaFrequenciaApuracao.PermiteEncerrarChamada = false;
                    AulasTurmaListViewModel.FrequenciaStatus = FrequenciaActionStatus.Executed;

                    await Message.Show(this["SELLEZOAviso"], "Chamada encerrada com sucesso.", this["SMCOK"]);
                    await Navigation.PopAsync();
                }
                else
                {
                    await Message.Show(this["SELLEZOAviso"], "Não foi possível encerrar a chamada.", this["SMCOK"]);
                }
            }
            catch (Exception ex)
            {
                await Message.Show(this["SELLEZOAviso"], ex.Message, this["SMCOK"]);
            }
            finally
            {
                IsBusy = false;
                RaisedPropertyChanged(() => PermiteEncerrarChamada);
            }
        }

        #endregion
    }
}
