/*
 * Keeps one HttpClient for the whole process and sends GET and POST calls through it. Every
 * instance shares the static client and adds the version and platform headers when it is
 * constructed. Most calls go through RetryExecutionHelper, which gives back a 200 response, null
 * or an exception. In each attempt, the method first sets the Token Authorization header on the
 * shared client when it has a token, then checks Connectivity, so an offline device raises
 * ConnectivityException inside the retry loop.
 */
using ModernHttpClient;
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Service.Services.Base;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.Helper;
using SELLEZO.SGAProfessor.Services.IoC;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;


namespace SELLEZO.SGAProfessor.Services.Base
{
    public class BaseServices : SELLEZOServiceBase
    {
        /// <summary>
        /// Number of attempts passed to RetryExecutionHelper, so a failing call is tried twice.
        /// </summary>
        private readonly int ATTEMPTS = 2;
        /// <summary>
        /// Base pause in milliseconds. RetryExecutionHelper waits failures × 400, which is 400 ms
        /// after the first failure and 800 ms after the second.
        /// </summary>
        private readonly int TIME_TO_RETRY = 400;
        private const int TIMEOUT = 120; //Segundos

        /// <summary>
        /// There is one client for the process, so the default headers on it, Authorization
        /// included, are seen by every instance and every concurrent request.
        /// </summary>
        private static HttpClient _client = InitializeHttpClient();

        public ISMCGoogleAnalytics Analytics
        {
            get
            {
                return ServicesModule.Container.Resolve<ISMCGoogleAnalytics>();
            }
        }

        /// <summary>
        /// Resolved from the container on each read. Each request method checks IsConnected through
        /// it just before sending.
        /// </summary>
        public ISMCConnectivity Connectivity
        {
            get
            {
                return ServicesModule.Container.Resolve<ISMCConnectivity>();
            }
        }

        /// <summary>
        /// HeaderHelper adds only the headers that are missing, so building many services leaves a
        /// single copy of each header on the shared client.
        /// </summary>
        public BaseServices()
            : base(string.Empty)
        {
            HeaderHelper.Create(_client);
        }

        public override HttpClient Client
        {
            get
            {
                return _client;
            }
        }

        /// <summary>
        /// Runs from the static field initializer while _client is still null. It builds the client
        /// on ModernHttpClient's NativeMessageHandler with the 120-second timeout.
        /// </summary>
        private static HttpClient InitializeHttpClient()
        {
            if (_client != null)
            {
                return _client;
            }
            return new HttpClient(new NativeMessageHandler()) { Timeout = TimeSpan.FromSeconds(TIMEOUT) };
        }

        /// <summary>
        /// Formats url with the encrypted parameter, or keeps url as it is when parametro is null.
        /// It fetches that URL with retries and returns the body of the 200 response, or null when
        /// the attempts run out without a rethrow.
        /// </summary>
        public async Task<string> GetStringAsync(string token, string url, object parametro)
        {
            var response = await RetryExecutionHelper.Execute(async () =>
            {
                string parametrosCriptografados = ParametersHelper.EncryptForUrl(url, parametro);

                // Setting Authorization on the shared client affects any request running at the
                // same time. An empty token (a call that needs no login) leaves it as it is, so the
                // posts that follow still carry the teacher's token.
                if (!string.IsNullOrEmpty(token))
                    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Token", token);

                // The check sits inside the retried lambda, so RetryExecutionHelper counts the
                // ConnectivityException as one failed attempt.
                if (!Connectivity.IsConnected)
                {
                    throw ConnectivityException.New();
                }

                return await _client.GetAsync(parametrosCriptografados);
            }, ATTEMPTS, TIME_TO_RETRY);

            // Null means the retries ran out. A 401 or any other exception that
            // RetryExecutionHelper rethrows propagates to the caller instead.
            if (response == null)
            {
                return null;
            }

            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Makes a single attempt without the retry helper. Being offline, a failing status
        /// reported by HttpClient.GetByteArrayAsync and a timeout all end in the catch and yield
        /// null.
        /// </summary>
        public async Task<byte[]> GetByteArrayAsync(string token, string uri)
        {
            try
            {
                if (!string.IsNullOrEmpty(token))
                    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Token", token);
                if(!Connectivity.IsConnected)
                {
                    throw ConnectivityException.New();
                }
                return await _client.GetByteArrayAsync(uri);
            }
            catch (Exception)
            {
                return await Task.FromResult<byte[]>(null);
            }

        }

        /// <summary>
        /// A non-empty token argument is set as the Authorization of the shared client before
        /// each attempt; an empty one leaves the header as it is.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsync(string token, string uri, string jsonString)
        {
            var response = await RetryExecutionHelper.Execute(async () =>
            {
                var httpContent = new StringContent(jsonString, Encoding.UTF8, "application/json");

                if (!string.IsNullOrEmpty(token))
                    _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Token", token);

                if (!Connectivity.IsConnected)
                {
                    throw ConnectivityException.New();
                }

                return await _client.PostAsync(uri, httpContent);
            }, ATTEMPTS, TIME_TO_RETRY);

            if (response == null)
            {
                return null;
            }

            return response;
        }

        /// <summary>
        /// The JSON string goes to ParametersHelper.Encrypt as a string, so it is encrypted as it
        /// is and not serialized again. No token is set, so the request carries whatever
        /// Authorization the shared client already holds.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsyncEncrypt(string token, string uri, string jsonString)
        {
            var response = await RetryExecutionHelper.Execute(async () =>
            {
                var criptografa = ParametersHelper.Encrypt(jsonString);

                var httpContent = new StringContent(criptografa, Encoding.UTF8, "application/json");

                if (!Connectivity.IsConnected)
                {
                    throw ConnectivityException.New();
                }

                return await _client.PostAsync(uri, httpContent);
            }, ATTEMPTS, TIME_TO_RETRY);

            if (response == null)
            {
                return null;
            }

            return response;
        }

        /// <summary>
        /// Never touches Authorization, so the request carries the header that an earlier call left
        /// on the shared client.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsync(string uri, string jsonString)
        {
            var response = await RetryExecutionHelper.Execute(async () =>
            {
                var httpContent = new StringContent(jsonString, Encoding.UTF8, "application/json");

                if (!Connectivity.IsConnected)
                {
                    throw ConnectivityException.New();
                }

                return await _client.PostAsync(uri, httpContent);
            }, ATTEMPTS, TIME_TO_RETRY);

            if (response == null)
            {
                return null;
            }

            return response;
        }

        /// <summary>
        /// The client is shared by every service, so disposing one instance leaves it to the others.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
