/*
 * Contract for financial data: instalments, open boletos for graduation or for a stricto sensu
 * person, boleto detail, scholarship terms and adhesion URL, card instalments, saving a
 * negotiation, and completing payment.
 */
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Comunicacao;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface
{
    public interface IDadosFinanceirosService
    {
        Task<IEnumerable<ParcelaFinanceiro>> RecuperaDadosFinanceiros(string token);

        Task<IEnumerable<EmitirBoletoAbertoDTO>> BuscarParcelasPagamento(string token);

        /// <summary>
        /// The stricto sensu variant of BuscarParcelasPagamento, keyed additionally by
        /// seqPessoaAtuacao.
        /// </summary>
        Task<IEnumerable<EmitirBoletoAbertoDTO>> BuscarParcelasPagamentoStrictoSenso(string token, string seqPessoaAtuacao);

        Task<DetalheBoletoDTO> BuscarDetalheBoleto(string token, long seqTitulo, long seqServico, string NomeCurso, string UserNameAluno);

        Task<IEnumerable<AlunosTermosConcessaoBolsaDTO>> BuscarTermoConcessaoBolsa(string token);
        Task<string> RecuperarUrlAdesaoDeBolsa(string token, string tipoTermo, string setTermo);
        Task<IEnumerable<ParcelaNegociacaoDTO>> BuscarParcelasPagamentoCartao(string token);
        /// <summary>
        /// Takes a list of ParcelaNegociacaoDTO, the type BuscarParcelasPagamentoCartao returns,
        /// and returns a bool; EfetivarPagamento takes only the token, with no instalment list of
        /// its own.
        /// </summary>
        Task<bool> SalvarParcelasNegociacao(string token, IList<ParcelaNegociacaoDTO> parcelasSelecionadas);
        Task<string> EfetivarPagamento(string token);
    }
}
