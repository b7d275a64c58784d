using SELLEZO.ValsaZo.Institucional.Services.Model;
using SELLEZO.ValsaZo.Institucional.Services.Model.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Institucional.Services.Interface
{
    /// <summary>
    /// In the implementation shown, failed requests reach callers as null results rather than as
    /// exceptions. RecuperarImagem also returns null for a null or empty url.
    /// </summary>
    public interface IInstitucionalServices
    {
        /// <summary>
        /// Retorna as alterações de datas
        /// </summary>
        /// <returns>Retorna as alterações de datas</returns>
        Task<IEnumerable<IAtualizacaoModel>> VerificaAtualizacao();

        /// <summary>
        /// Retorna o conteúdo institucional do tipo informado
        /// </summary>
        /// <returns>Retorna o conteúdo</returns>
        Task<string> RecuperarConteudo(string tipoConteudo);

        /// <summary>
        /// Retorna a imagem do endereço informado
        /// </summary>
        /// <returns>Retorna a imagem no formato base64</returns>
        Task<string> RecuperarImagem(string url);

        /// <summary>
        /// Busca uma nova versão do app institucional disponível.
        /// </summary>
        Task<string> ValidarVersaoGlobalDoAplicativoInstitucional();

        /// <summary>
        /// Método para recuperar o conteúdo do feed de notícias RSS.
        /// </summary>
        /// <returns>Lista de notícias</returns>
        Task<List<FeedNoticias>> RecuperarNoticiasInstitucional();
    }
}
