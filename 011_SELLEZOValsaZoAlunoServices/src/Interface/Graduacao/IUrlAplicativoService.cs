/*
 * Declares asynchronous operations that each take an access token and yield one string, with no
 * shared state or required call order.
 */
using SELLEZO.SGAProfessor.Core.Enumerators;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao
{
    public interface IUrlAplicativoService
    {
        Task<string> RecuperaConfiguracaoApp(string token);
        Task<string> GerarEspelhoDePonto(string token, int ano, int mes);        
        /// <summary>
        /// Omitting seqOrigem passes "1" here and in the next method, but the method after that
        /// requires it.
        /// </summary>
        Task<string> RecuperarUrlCancelarFormaDeEnvioDoBoleto(string token, string seqOrigem = "1");
        Task<string> RecuperarNegociacaoDeParcelasComCartao(string token, string seqOrigem = "1");
        Task<string> RecuperarPortalCarreiras(string token, string seqOrigem);
        Task<string> RecuperarUrlSuporteTecnico(string token, TipoAplicacao tipoAplicacao);
    }
}
