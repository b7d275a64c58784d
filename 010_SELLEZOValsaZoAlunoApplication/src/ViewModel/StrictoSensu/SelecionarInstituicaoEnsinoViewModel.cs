using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Factory.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    /// <summary>
    /// Lista as instituições de ensino do aluno com os seus vínculos, uma linha por vínculo. Ao
    /// escolher um vínculo guarda a instituição, o vínculo, o aluno do vínculo e o ciclo letivo atual,
    /// avisa a linha do tempo e a lista de material e fecha o modal.
    /// </summary>
    public class SelecionarInstituicaoEnsinoViewModel : StrictoSensuViewModel<InstituicaoComVinculoViewModel>, ISelecionarInstituicaoDeEnsinoViewModel
    {
        #region [ var´s ]

        private readonly ITurmaStrictoSensuService _turmaService;
        private readonly IAlunoStrictoSensuService _alunoService;

        #endregion var´s

        #region [ Construtor ]

        public SelecionarInstituicaoEnsinoViewModel(ISMCNavigationService navigation, ITurmaStrictoSensuService turmaService, IAlunoStrictoSensuService alunoService)
            : base(navigation)
        {
            _turmaService = turmaService;
            _alunoService = alunoService;

            IsBusy = true;
        }

        #endregion Construtor

        #region [ Métodos ]

        public override void OnAppearing()
        {
            base.OnAppearing();

            Device.BeginInvokeOnMainThread(async () =>
            {
                await BuscarDadosDoAluno();
            });
        }

        /// <summary>
        /// Busca as instituições da pessoa e as achata em uma linha por vínculo. O token é o do
        /// usuário do login, pois ainda não há vínculo escolhido.
        /// </summary>
        public async Task BuscarDadosDoAluno()
        {
            try
            {
                var instituicoes = await TryExecuteWithLoadingIndicatorsAsync(() =>
                    _turmaService.BuscarInstituicaoEnsino(GerarTokenHelper.Token, Convert.ToInt64(ApplicationAlunoProperties.CodigoPessoa)));

                var vinculos = InstituicaoDeEnsinoComVinculoFactory.ToList(instituicoes).ToList();
                VerificarNaoHaItems(vinculos);

                Items = new ObservableCollection<InstituicaoComVinculoViewModel>(vinculos);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                await Message.Show("Aviso", ex.Message, "OK");
            }
        }

        /// <summary>
        /// Guarda o vínculo escolhido, busca o aluno desse vínculo e o ciclo letivo atual (o de maior
        /// sequencial) e, com tudo guardado, envia "carregarLinhaDoTempo" e "listaDeMaterialIsBusy" e
        /// fecha o modal. Uma seleção vazia é ignorada; se o aluno não vier, o modal fica aberto.
        /// </summary>
        public async Task SelecionarVinculo(InstituicaoComVinculoViewModel vinculo)
        {
            if (vinculo == null)
            {
                return;
            }

            try
            {
                await GuardarVinculo(vinculo);
            }
            catch (Exception ex)
            {
                IsBusy = false;
                await Message.Show("Aviso", ex.Message, "OK");
            }
        }

        private async Task GuardarVinculo(InstituicaoComVinculoViewModel vinculo)
        {
            var seqVinculo = vinculo.SeqVinculo.ToString(CultureInfo.InvariantCulture);
            var token = TokenHelper.Renew(seqVinculo, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);

            var aluno = await TryExecuteWithLoadingIndicatorsAsync(() =>
                _alunoService.BuscarDadosDoAluno(token, ApplicationAlunoProperties.CodigoPessoa, seqVinculo));

            if (aluno == null)
            {
                return;
            }

            var seqPessoaAtuacao = aluno.Seq.ToString(CultureInfo.InvariantCulture);
            var ciclos = await TryExecuteWithLoadingIndicatorsAsync(() => _turmaService.BuscarCicloLetivo(token, seqPessoaAtuacao));
            var cicloAtual = ciclos?.OrderByDescending(c => c.Seq).FirstOrDefault();

            ApplicationAlunoProperties.InstituicaoSeq = vinculo.SeqInstituicao.ToString(CultureInfo.InvariantCulture);
            ApplicationAlunoProperties.InstituicaoDescricao = vinculo.InstituicaoDescricao;
            ApplicationAlunoProperties.SeqVinculo = seqVinculo;
            ApplicationAlunoProperties.VinculoDescricao = vinculo.VinculoDescricao;
            ApplicationAlunoProperties.SeqAluno = seqPessoaAtuacao;
            ApplicationAlunoProperties.SeqPessoaAtuacaoStrictoSensu = seqPessoaAtuacao;
            ApplicationAlunoProperties.CicloLetivoSeq = cicloAtual?.Seq.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
            ApplicationAlunoProperties.SeqCicloLetivoStrictoSensu = ApplicationAlunoProperties.CicloLetivoSeq;
            ApplicationAlunoProperties.CicloLetivoDescricao = cicloAtual?.Descricao ?? string.Empty;
            // O token do vínculo escolhido substitui o do login nas chamadas que leem TokenAluno.
            ApplicationAlunoProperties.TokenAluno = token;

            MessagingCenter.Send("carregarLinhaDoTempo", "carregarLinhaDoTempo");
            MessagingCenter.Send("listaDeMaterialIsBusy", "listaDeMaterialIsBusy");

            await Navigation.PopModalAsync();
        }

        #endregion Métodos
    }
}
