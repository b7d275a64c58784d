#region [ Usings ]



using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using ModernHttpClient;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Model;
using SELLEZO.Framework.Mobile.Service.Services.Base;
using SELLEZO.ValsaZo.Institucional.Services.Exceptions;
using SELLEZO.ValsaZo.Institucional.Services.Helpers;
using SELLEZO.SGAProfessor.Services.IoC;
using SELLEZO.SGAProfessor.Core.Helpers;

#endregion



namespace SELLEZO.ValsaZo.Institucional.Services.Base
{
    /// <summary>
    /// Define classe BaseServices
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Reviewed. Suppression is OK here.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1400:AccessModifierMustBeDeclared", Justification = "Reviewed. Suppression is OK here.")]
    public class BaseServices : SELLEZOServiceBase
    {
        #region [ Propriedades ]

        /// <summary>
        /// In seconds; applied as the shared client's Timeout. A request slower than 60 s fails and
        /// counts as a failed attempt.
        /// </summary>
        private const int TIMEOUT = 60;

        /// <summary>
        /// Atributo _client iniciando acesso ao httpClient.
        /// </summary>
        private static HttpClient _client = InitializeHttpClient();

        /// <summary>
        /// Recupera a instância do Analytics.
        /// </summary>
        public ISMCGoogleAnalytics Analytics
        {
            // Resolved on every read; nothing is cached here.
            get
            {
                return ServicesModule.Container.Resolve<ISMCGoogleAnalytics>();
            }
        }

        /// <summary>
        /// Recupera a instância da conectividade do Device.
        /// </summary>
        public ISMCConnectivity Connectivity
        {
            get
            {
                return ServicesModule.Container.Resolve<ISMCConnectivity>();
            }
        }

        /// <summary>
        /// Recupera a Url do Provider.
        /// </summary>
        public override HttpClient Client
        {
            // One static client is shared by every instance of every BaseServices subclass, so
            // header changes made through it reach all of them.
            get { return _client; }
        }

        /// <summary>
        /// Qte de Tentativas para retry do execução
        /// </summary>
        private int ATTEMPTS = 2;

        /// <summary>
        /// Tempo para próxima tentativa de conexão
        /// </summary>
        private int TIME_TO_RETRY = 400;

        #endregion



        #region [ Construtores ]
        /// <summary>
        /// Cria o construtor do Endereço do Host.
        /// </summary>
        /// <param name="baseUri">Endereço da Url a ser acessada.</param>
        public BaseServices(string baseUri)
            : base(baseUri)
        {
            // Adds the version and platform headers to the shared client. HeaderHelper skips
            // headers already present, so repeated construction adds no duplicates.
            HeaderHelper.Create(_client);
        }

        /// <summary>
        /// Constrói o endereço base manualmenta
        /// </summary>
        public BaseServices()
            : base(string.Empty)
        {
            HeaderHelper.Create(_client);
        }
        #endregion



        #region [ Métodos ]


        /// <summary>
        /// Inicializa o HttpClient com as configurações necessárias como o tempo de execução de uma requisão.
        /// </summary>
        /// <returns>Retorna um objeto HttpClient com as configurações preparadas.</returns>
        private static System.Net.Http.HttpClient InitializeHttpClient()
        {
            if (_client != null)
                return _client;

            // This client has no BaseAddress, so every URL passed to these methods must be
            // absolute.
            return new HttpClient(new NativeMessageHandler())
            {
                Timeout = System.TimeSpan.FromSeconds(TIMEOUT)
            };
        }
        /// <summary>
        /// Método para carregar os dados dos WebServicess Autenticados por Token
        /// </summary>
        /// <param name="token">
        /// Token de autenticação
        /// </param>
        /// <param name="url">
        /// url do Serviço de Autenticação
        /// </param>
        /// <param name="parametro">
        /// parametros para a Url
        /// </param>
        /// <returns>
        /// Retorna uma string de conteudo.
        /// </returns>
        public async Task<string> GetStringAsync(string token, string url, object parametro)
        {
            // The Authorization header goes on this request only, so calls that run at the same
            // time on the shared client each send their own token.
            var result = await RetryExecutionHelper.Execute(async () =>
            {
                string requestUrl = ParametersHelper.EncryptForUrl(url, parametro);

                // Configuração do Token Institucional via Authorization Header.
                var request = new HttpRequestMessage(HttpMethod.Get, requestUrl);
                request.Headers.Authorization = new AuthenticationHeaderValue("Token", token);

                // Checked inside the lambda so connectivity is tested again on every attempt.
                if (!Connectivity.IsConnected)
                    throw ConnectivityException.New();

                return await _client.SendAsync(request);
            }, ATTEMPTS, TIME_TO_RETRY);

            // Null when every attempt failed; otherwise the response had status 200.
            if (result == null)
            {
                return null;
            }

            return await result.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Método para carregar um vetor de bytes de um WebService autenticado por Token.
        /// </summary>
        /// <param name="token">
        /// Token de autenticação
        /// </param>
        /// <param name="uri">
        /// url do Serviço
        /// </param>
        /// <returns>
        /// Vetor de bytes.
        /// </returns>
        public async Task<byte[]> GetByteArrayAsync(string token, string uri)
        {
            // EnsureSuccessStatusCode throws on a non-success status, and the byte array
            // overload retries that exception.
            var result = await RetryExecutionHelper.Execute(async () =>
            {
                // Configuração do Token Institucional via Authorization Header.
                var request = new HttpRequestMessage(HttpMethod.Get, uri);
                request.Headers.Authorization = new AuthenticationHeaderValue("Token", token);

                if (!Connectivity.IsConnected)
                    throw ConnectivityException.New();

                return await (await _client.SendAsync(request)).EnsureSuccessStatusCode().Content.ReadAsByteArrayAsync();
            }, ATTEMPTS, TIME_TO_RETRY);

            if (result == null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Método para postar dados nos WebServices Desautenticados.
        /// </summary>
        /// <param name="uri">url do Serviço de Autenticação.</param>
        /// <param name="jsonString">Objeto JSON a ser enviado para o Serviço.</param>
        /// <returns>Retorna o Objeto de Retorno do Response.</returns>
        public async Task<HttpResponseMessage> PostAsync(string uri, string jsonString)
        {
            var result = await RetryExecutionHelper.Execute(async () =>
            {
                // Created inside the lambda so each attempt sends a new content object, and a
                // retry never resends one already sent.
                StringContent content = new StringContent(jsonString, Encoding.UTF8, "application/json");

                if (!Connectivity.IsConnected)
                    throw ConnectivityException.New();

                // Only a 200 response comes back from the helper. Any other status is retried and
                // then reported as null.
                return await _client.PostAsync(uri, content);

            }, ATTEMPTS, TIME_TO_RETRY, Analytics);

            if (result == null)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Método para postar dados nó WebServices Autenticado.
        /// </summary>
        /// <param name="token">
        /// Elemento Token a ser autenticado.
        /// </param>
        /// <param name="uri">
        /// url do Serviço de Autenticação
        /// </param>
        /// <param name="jsonString">
        /// Obijeto JSON a ser enviado para o Serviço
        /// </param>
        /// <returns>
        /// Retorna o Objeto de Retorno do Response
        /// </returns>
        public async Task<HttpResponseMessage> PostAsync(string token, string uri, string jsonString)
        {
            var result = await RetryExecutionHelper.Execute(async () =>
           {
               // ByteArrayContent carries no Content-Type header, unlike the StringContent in the
               // other overload.
               ByteArrayContent content = new ByteArrayContent(Encoding.UTF8.GetBytes(jsonString));
               var request = new HttpRequestMessage(HttpMethod.Post, uri) { Content = content };
               request.Headers.Authorization = new AuthenticationHeaderValue("Token", token);

               if (!Connectivity.IsConnected)
                   throw ConnectivityException.New();

              return await _client.SendAsync(request);
           }, ATTEMPTS, TIME_TO_RETRY, Analytics);

            if (result == null)
            {
                return null;
            }

            return result;
        }

        #endregion
    }
}
