using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using System;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Services.Graduacao
{
    /// <summary>
    /// Endereços e configurações do aplicativo que a web api informa. Cada chamada é um GET cujo
    /// ResultadoServico traz o texto em Valor.
    /// </summary>
    public class UrlAplicativoService : BaseServices, IUrlAplicativoService
    {
        #region [Construtor]

        public UrlAplicativoService()
        {

        }

        #endregion [Construtor]

        #region [ Métodos ]

        /// <summary>
        /// Recupera a configuração do aplicativo (itens do menu, links e visibilidade) como o JSON
        /// que o aplicativo guarda.
        /// </summary>
        public async Task<string> RecuperaConfiguracaoApp(string token)
        {
            return await RecuperarValor(nameof(RecuperaConfiguracaoApp), token, Settings.RecuperarConfiguracaoApp, null);
        }

        /// <summary>
        /// Recupera a url do espelho de ponto do mês informado.
        /// </summary>
        public async Task<string> GerarEspelhoDePonto(string token, int ano, int mes)
        {
            return await RecuperarValor(nameof(GerarEspelhoDePonto), token, Settings.GerarUrlEspelhoDePonto, new { ano, mes });
        }

        /// <summary>
        /// Recupera a url de cancelamento do envio do boleto pelos correios. A rota não tem {0}: a
        /// origem chega ao servidor no token.
        /// </summary>
        public async Task<string> RecuperarUrlCancelarFormaDeEnvioDoBoleto(string token, string seqOrigem = "1")
        {
            return await RecuperarValor(nameof(RecuperarUrlCancelarFormaDeEnvioDoBoleto), token, Settings.RecuperarUrlCancelarFormaDeEnvioDoBoleto, seqOrigem);
        }

        /// <summary>
        /// Recupera a url de negociação de parcelas com cartão. A rota não tem {0}: a origem chega ao
        /// servidor no token.
        /// </summary>
        public async Task<string> RecuperarNegociacaoDeParcelasComCartao(string token, string seqOrigem = "1")
        {
            return await RecuperarValor(nameof(RecuperarNegociacaoDeParcelasComCartao), token, Settings.RecuperarNegociacaoDeParcelasComCartao, seqOrigem);
        }

        /// <summary>
        /// Recupera a url do portal de carreiras. A rota não tem {0}.
        /// </summary>
        public async Task<string> RecuperarPortalCarreiras(string token, string seqOrigem)
        {
            return await RecuperarValor(nameof(RecuperarPortalCarreiras), token, Settings.RecuperarPortalCarreiras, seqOrigem);
        }

        /// <summary>
        /// Recupera a url do suporte técnico do tipo de aplicação informado.
        /// </summary>
        public async Task<string> RecuperarUrlSuporteTecnico(string token, TipoAplicacao tipoAplicacao)
        {
            return await RecuperarValor(nameof(RecuperarUrlSuporteTecnico), token, Settings.RecuperarUrlSuporteTecnico, new { tipoAplicacao });
        }

        /// <summary>
        /// GET da rota com o filtro criptografado no {0} (quando a rota o tem); devolve o Valor do
        /// ResultadoServico. Um Sucesso falso vira exceção em GetAsync.
        /// </summary>
        private async Task<string> RecuperarValor(string metodo, string token, string url, object filtro)
        {
            try
            {
                var resultado = await GetAsync<string>(token, url, filtro);

                return resultado?.Valor;
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException(metodo + ": erro:" + ex.Message);
                throw;
            }
        }

        #endregion [ Métodos ]
    }
}
