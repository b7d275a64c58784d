/*
 * Downloads institutional data: the list of content updates, a content body, images as base64, the
 * news feed and the app's global version. Every call runs inside the generic retry helper with two
 * attempts and a 400 ms base delay. A failing request is therefore tried once more, and then its
 * exception reaches the caller. Most requests use this class's own static HttpClient, but the
 * version check goes through the inherited authenticated GetStringAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Service.Services.Base;
using System.Net.Http;
using SELLEZO.ValsaZo.Institucional.Services.Resources;
using SELLEZO.ValsaZo.Institucional.Services.Exceptions;
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Institucional.Services.Helpers;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.ValsaZo.Institucional.Services.Model.Interface;
using SELLEZO.ValsaZo.Institucional.Domain.Entities;
using SELLEZO.ValsaZo.Institucional.Domain.Repositories;
using SELLEZO.ValsaZo.Institucional.Services.Base;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using ModernHttpClient;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Services.Services
{
    public class InstitucionalServices : BaseServices, IInstitucionalServices
    {
        #region [ Atributos ]

        private readonly int ATTEMPTS = 2;
        /// <summary>
        /// Base delay in milliseconds. The helper multiplies it by the failure count, so with two
        /// attempts there is one wait of 400 ms, before the second attempt.
        /// </summary>
        private readonly int TIME_TO_RETRY = 400;

        /// <summary>
        /// This field hides the base class's client, so these requests get neither the base
        /// client's 60-second timeout nor the headers that the base constructor adds to that
        /// client.
        /// </summary>
        private static HttpClient _client = new HttpClient(new NativeMessageHandler());

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Unlike the other methods here, this one swallows any exception left after the retries
        /// and reports it as null.
        /// </summary>
        public async Task<IEnumerable<IAtualizacaoModel>> VerificaAtualizacao()
        {
            try
            {
                var datas = await RetryExecutionHelper.Execute(async () =>
                {
                    var url = ParametersHelper.FormatUrl(Settings.UrlInstitucional, Settings.VerificarAtualizacoes);
                    return JsonConvert.DeserializeObject<List<AtualizacaoModel>>(await _client.GetStringAsync(url));
                }, ATTEMPTS, TIME_TO_RETRY);

                if (datas == null)
                {
                    return null;
                }

                return datas;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<string> RecuperarConteudo(string tipoConteudo)
        {
            var conteudo = await RetryExecutionHelper.Execute(async () =>
            {
                // For example, a tipoConteudo of "Noticias" becomes
                // BuscarAlteracoes?conteudo=Noticias, which Path.Combine joins to the service
                // address; the value is inserted without URL escaping.
                var url = ParametersHelper.FormatUrl(Settings.UrlInstitucional, string.Format(Settings.BuscarConteudo, tipoConteudo));
                return await _client.GetStringAsync(url);
            }, ATTEMPTS, TIME_TO_RETRY);

            if (string.IsNullOrWhiteSpace(conteudo))
            {
                return null;
            }

            return conteudo;
        }

        /// <summary>
        /// Obtem imagens da apresentação institucional de um endereço externo e converte para base64. Será necessário converter novamente para salvar no banco.
        /// </summary>
        /// <param name="url">Endereço da imagem</param>
        /// <returns>Imagem no formato base64 da imagem</returns>
        public async Task<string> RecuperarImagem(string url)
        {
            var img = await RetryExecutionHelper.Execute(async () =>
            {
                // A null or empty url returns null without a request; because that is a normal
                // return, the helper does not retry it.
                if ( !string.IsNullOrEmpty(url))
                {
                    var fileContents = await _client.GetByteArrayAsync(url);
                    return System.Convert.ToBase64String(fileContents, 0, fileContents.Length);
                }

                return null;
            }, ATTEMPTS, TIME_TO_RETRY);

            // A zero-length download gives an empty base64 string, which is also turned into null.
            if (string.IsNullOrWhiteSpace(img))
            {
                return null;
            }

            return img;
        }

        public async Task<List<FeedNoticias>> RecuperarNoticiasInstitucional()
        {
            var noticias = await RetryExecutionHelper.Execute(async () =>
            {
                return JsonConvert.DeserializeObject<List<FeedNoticias>>(await _client.GetStringAsync(Settings.BuscarNoticiasRss));
            }, ATTEMPTS, TIME_TO_RETRY);

            return noticias;
        }

        public async Task<string> ValidarVersaoGlobalDoAplicativoInstitucional()
        {
            var versao = await RetryExecutionHelper.Execute(async () =>
            {
                // The inherited call has its own two-attempt retry and returns null rather than
                // throwing once both attempts fail, so a null here ends the outer loop at once.
                // The outer retry repeats the whole call only when deserializing the body as a
                // JSON string throws.
                var conteudo = await this.GetStringAsync(string.Empty, Settings.ValidarVersaoGlobalDoAplicativo, string.Empty);
                return (!string.IsNullOrEmpty(conteudo) ? JsonConvert.DeserializeObject<string>(conteudo) : null);

            }, ATTEMPTS, TIME_TO_RETRY);

            if (string.IsNullOrWhiteSpace(versao))
            {
                return null;
            }

            return versao;
        }

        #endregion
    }
}
