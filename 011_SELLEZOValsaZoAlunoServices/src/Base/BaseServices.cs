/*
 * Sends the app's authenticated HTTP requests through one static HttpClient that every
 * BaseServices instance shares. That client has a 120-second timeout and a NativeMessageHandler.
 * Each request method follows the same steps: it sets the token as the Authorization header on the
 * shared client, throws ConnectivityException when Connectivity.IsConnected is false, and then
 * sends. GetAsync and the PostAsync variants run these steps inside RetryExecutionHelper.Execute.
 * GetAsync<T> builds on GetAsync: it serializes the filter to JSON, turns a non-success status
 * into an HttpRequestException, deserializes a ResultadoServico<T>, and throws when its Resultado
 * reports failure.
 */
using ModernHttpClient;
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Service.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.SGAProfessor.Services.IoC;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Base
{
    /// <summary>
    /// Passes an empty string to SELLEZOServiceBase, and its Client override hands back the shared
    /// static client rather than one per instance.
    /// </summary>
    public class BaseServices : SELLEZOServiceBase
    {
        /// <summary>
        /// ATTEMPTS and TIME_TO_RETRY go to every RetryExecutionHelper.Execute call here;
        /// GetStreamAsync does not use the helper.
        /// </summary>
        private int ATTEMPTS = 2;
        private int TIME_TO_RETRY = 400;
        /// <summary>
        /// Seconds; applied once as the Timeout of the static client, so it covers every request
        /// from any instance.
        /// </summary>
        private const int TIMEOUT = 120;

        /// <summary>
        /// Analytics and Connectivity resolve from ServicesModule.Container on each read, so the
        /// container must be set up before any request method runs.
        /// </summary>
        public ISMCGoogleAnalytics Analytics
        {
            get
            {
                return ServicesModule.Container.Resolve<ISMCGoogleAnalytics>();
            }
        }

        public ISMCConnectivity Connectivity
        {
            get
            {
                return ServicesModule.Container.Resolve<ISMCConnectivity>();
            }
        }

        public override HttpClient Client
        {
            get
            {
                return _client;
            }
        }

        /// <summary>
        /// Static field initializer: built once when the type is initialized and shared by all
        /// instances, so header changes made by one call are seen by the next.
        /// </summary>
        private static HttpClient _client = InitializeHttpClient();

        public BaseServices()
            : base(string.Empty)
        {

            // Runs on every construction against the same static client, so HeaderHelper.Create is
            // applied to it once per instance created.
            HeaderHelper.Create(_client);
        }

        static private HttpClient InitializeHttpClient()
        {
            // During the static initializer _client is still null, so this branch is skipped there
            // and a new client is built.
            if (_client != null)
                return _client;

            return new HttpClient(new NativeMessageHandler())
            {
                Timeout = TimeSpan.FromSeconds(TIMEOUT)
            };
        }

        public async Task<HttpResponseMessage> GetAsync(string token, string url, object parametro)
        {
            var response = await RetryExecutionHelper.Execute(async () =>
           {
               // The URL and the parameter object are passed to ParametersHelper.EncryptForUrl to
               // build the request address.
               var _url = ParametersHelper.EncryptForUrl(url, parametro);

               // Sets DefaultRequestHeaders on the shared client, so this token stays in place for
               // later requests from any instance until another call replaces it.
               _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Token", token);

               // The check sits inside the delegate, so it runs again whenever the helper invokes
               // the delegate again.
               if (!Connectivity.IsConnected)
               {
                   throw ConnectivityException.New();
               }

               return await _client.GetAsync(_url);
           }, ATTEMPTS, TIME_TO_RETRY);

            if (response == null)
                return null;
            else
                return response;
        }

        public virtual async Task<ResultadoServico<T>> GetAsync<T>(string token, string url, object filtro)
        {
            try
            {
                var request = JsonConvert.SerializeObject(filtro);
                // The filter is serialized here, so the non-generic GetAsync receives a JSON
                // string as its parametro.
                var response = await GetAsync(token, url, request);

                // Must run before the body is read as a result: on a non-success status it throws
                // HttpRequestException, with the response body as the message.
                await HandleResponse(response);

                string resultContent = await response.Content.ReadAsStringAsync();

                // Deserialization runs on the thread pool through Task.Run and is awaited; the
                // JSON must map to ResultadoServico<T>.
                var result = await System.Threading.Tasks.Task.Run(() =>
                {
                    return JsonConvert.DeserializeObject<ResultadoServico<T>>(resultContent);
                });

                // A success HTTP status is not enough: when Resultado.Sucesso is false, Mensagem
                // becomes the exception built by ExceptionHelper.Create.
                if (!result.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(result.Resultado.Mensagem.ToString());
                }
                return result;
            }
            catch (UsuarioInvalidoException ex)
            {
                // Replaces the caught exception with a new UsuarioInvalidoException that carries
                // only its Message; other exceptions propagate as the same object.
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (AlunoServiceErrorException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        async Task HandleResponse(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                // The whole body is read and used as the exception message, so callers see the
                // server's error text.
                string content = await response.Content.ReadAsStringAsync();

                throw new HttpRequestException(content);
            }
        }

        public async Task<Stream> GetStreamAsync(string token, string url, object parametro)
        {
            // Same header and connectivity steps as GetAsync, but without RetryExecutionHelper, so
            // the request is sent once and the body comes back as a stream.
            var _url = ParametersHelper.EncryptForUrl(url, parametro);

            _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Token", token);

            if (!Connectivity.IsConnected)
            {
                throw ConnectivityException.New();
            }

            // HttpClient.GetStreamAsync throws HttpRequestException on a non-success status code
            // instead of returning a stream.
            return await _client.GetStreamAsync(_url);
        }

        public async Task<HttpResponseMessage> PostAsync(string uri, string jsonString)
        {
            // This overload sets no Authorization header itself; the shared client keeps whatever
            // DefaultRequestHeaders earlier code left on it.
            var response = await RetryExecutionHelper.Execute(async () =>
            {
                // Content is built inside the delegate, so each attempt sends a new StringContent
                // with the JSON as UTF-8 application/json.
                HttpContent _content = new StringContent(jsonString, Encoding.UTF8, "application/json");

                if (!Connectivity.IsConnected)
                {
                    throw ConnectivityException.New();
                }

                return await _client.PostAsync(uri, _content);
            }, ATTEMPTS, TIME_TO_RETRY);

            if (response == null)
                return null;
            else
                return response;
        }

        /// <summary>
        /// Same as the two-argument PostAsync, but it sets the token header at the start of each
        /// attempt.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsync(string token, string uri, string jsonString)
        {
            var response = await RetryExecutionHelper.Execute(async () =>
            {
                _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Token", token);

                HttpContent _content = new StringContent(jsonString, Encoding.UTF8, "application/json");

                if (!Connectivity.IsConnected)
                {
                    throw ConnectivityException.New();
                }

                return await _client.PostAsync(uri, _content);
            }, ATTEMPTS, TIME_TO_RETRY);

            if (response == null)
                return null;
            else
                return response;
        }

        /// <summary>
        /// Encrypts the whole JSON body before sending it. The token is set as the Authorization
        /// header on the shared client.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsyncEncrypt(string token, string uri, string jsonString)
        {
            var response = await RetryExecutionHelper.Execute(async () =>
            {
                _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Token", token);

                // The body is the string returned by ParametersHelper.Encrypt, still labelled as
                // UTF-8 application/json.
                HttpContent _content = new StringContent(SELLEZO.ValsaZo.Aluno.Services.Helpers.ParametersHelper.Encrypt(jsonString), Encoding.UTF8, "application/json");

                if (!Connectivity.IsConnected)
                {
                    throw ConnectivityException.New();
                }

                return await _client.PostAsync(uri, _content);
            }, ATTEMPTS, TIME_TO_RETRY);

            if (response == null)
                return null;
            else
                return response;
        }
    }
}
