using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using ModernHttpClient;
using SELLEZO.Framework.Mobile.Service.Exceptions;
using SELLEZO.Framework.Mobile.Service.Helpers;
using SELLEZO.Framework.Mobile.Service.Resources;

namespace SELLEZO.Framework.Mobile.Service.Services.Base
{
    /// <summary>
    /// Class necessary to create a RESTful Client
    /// </summary>
    public class SELLEZORest
    {
        /// <summary>
        /// One HttpClient is shared by every SELLEZORest instance and thread, so per-request
        /// headers go on the request or content, never on DefaultRequestHeaders.
        /// </summary>
        private static readonly HttpClient _http;

        /// <summary>
        /// Static Constructor to create a single instance of the HttpClient
        /// </summary>
        static SELLEZORest()
        {
            _http = new HttpClient(new NativeMessageHandler());
            // Turning off Expect: 100-continue makes a POST send its body at once instead of
            // waiting for an interim reply first.
            _http.DefaultRequestHeaders.ExpectContinue = false;
        }

        /// <summary>
        /// HttpClient Getter
        /// </summary>
        public static HttpClient Client
        {
            get { return _http; }
        }

        /// <summary>
        /// Method responsable for adding the token on a Http Request.
        /// </summary>
        /// <param name="url">URL of the request</param>
        /// <param name="cancellationTimer">Limit time for a request to be completed</param>
        /// <param name="headers">Http Token Headers</param>
        /// <returns></returns>
        public string GetJson(string url, int cancellationTimer = 0, IEnumerable<KeyValuePair<string, string>> headers = null)
        {
            // Blocks on the async read with .Result; the response from GetJsonAsMessage is never
            // disposed here.
            return GetJsonAsMessage(url, cancellationTimer, headers).Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Method responsable for executing a Http Request.
        /// </summary>
        /// <param name="url">URL of the request</param>
        /// <param name="cancellationTimer">Limit time for a request to be completed</param>
        /// <param name="headers">Http Token Headers</param>
        /// <returns></returns>
        public HttpResponseMessage GetJsonAsMessage(string url, int cancellationTimer = 0, IEnumerable<KeyValuePair<string, string>> headers = null)
        {
            // A timer of 0 or less means no timeout (Timeout.Infinite); for example, 5000 cancels
            // the request after 5 seconds.
            var cancellationToken = new CancellationTokenSource(cancellationTimer > 0 ? cancellationTimer : Timeout.Infinite);

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, url);

                if (headers != null)
                {
                    foreach (var keyVal in headers)
                    {
                        // Headers.Add throws for content headers such as Content-Type and for
                        // duplicate invalid values; only request headers belong here.
                        request.Headers.Add(keyVal.Key, keyVal.Value);
                    }
                }

                // Blocking through GetAwaiter().GetResult() rethrows the original exception, so a
                // timeout reaches the OperationCanceledException branch below.
                var resultMessage = _http.SendAsync(request, cancellationToken.Token).GetAwaiter().GetResult();

                if (resultMessage.IsSuccessStatusCode)
                    return resultMessage;

                // Any non-2xx status becomes a SELLEZORestException whose message names the
                // operation and the status code.
                throw new SELLEZORestException(string.Format(ExceptionResource.SELLEZORestException, "GetJson", resultMessage.StatusCode));
            }
            catch (OperationCanceledException ex)
            {
                // Cancellation, including the timeout, surfaces as
                // SELLEZOCancellationTokenException with the original as inner exception.
                throw new SELLEZOCancellationTokenException(ex);
            }
            catch (SELLEZORestException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The token source is disposed even on success, after SendAsync has already
                // completed.
                cancellationToken.Dispose();
            }
        }

        /// <summary>
        /// Method responsable for adding the login token on a Http Request for a Byte Array response.
        /// </summary>
        /// <param name="url">URL of the request</param>
        /// <param name="cancellationTimer">Limit time for a request to be completed</param>
        /// <param name="headers">Http Token Headers</param>
        /// <returns></returns>
        public byte[] GetByteArrayJson(string url, int cancellationTimer = 0, IEnumerable<KeyValuePair<string, string>> headers = null)
        {
            // Reads the whole body into memory; large downloads are held as a single array.
            return GetByteArrayJsonAsMessage(url, cancellationTimer, headers).Content.ReadAsByteArrayAsync().Result;
        }

        /// <summary>
        /// Method responsable for executing a Http Request for a Byte Array response.
        /// </summary>
        /// <param name="url">URL of the request</param>
        /// <param name="cancellationTimer">Limit time for a request to be completed</param>
        /// <param name="headers">Http Token Headers</param>
        /// <returns></returns>
        public HttpResponseMessage GetByteArrayJsonAsMessage(string url, int cancellationTimer = 0, IEnumerable<KeyValuePair<string, string>> headers = null)
        {
            var cancellationToken = new CancellationTokenSource(cancellationTimer > 0 ? cancellationTimer : Timeout.Infinite);

            try
            {
                var request = new HttpRequestMessage(HttpMethod.Get, url);

                if (headers != null)
                {
                    foreach (var keyVal in headers)
                    {
                        request.Headers.Add(keyVal.Key, keyVal.Value);
                    }
                }

                var resultMessage = _http.SendAsync(request, cancellationToken.Token).GetAwaiter().GetResult();

                if (resultMessage.IsSuccessStatusCode)
                    return resultMessage;

                throw new SELLEZORestException(string.Format(ExceptionResource.SELLEZORestException, "GetByteArrayJson", resultMessage.StatusCode));
            }
            catch (OperationCanceledException ex)
            {
                throw new SELLEZOCancellationTokenException(ex);
            }
            catch (SELLEZORestException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cancellationToken.Dispose();
            }
        }

        /// <summary>
        /// Method responsable for executing a Http Post Request with the Http Token included.
        /// </summary>
        /// <param name="url">URL of the request</param>
        /// <param name="value">Object to be posted as a JSON to the server</param>
        /// <param name="cancellationTimer">Limit time for a request to be completed</param>
        /// <param name="headers">Http Token Headers</param>
        /// <returns></returns>
        public string PostJson(string url, object value, int cancellationTimer = 0, IEnumerable<KeyValuePair<string, string>> headers = null)
        {
            return PostJsonAsMessage(url, value, cancellationTimer, headers).Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// Method responsable for executing a Http Post Request.
        /// </summary>
        /// <param name="url">URL of the request</param>
        /// <param name="value">Object to be posted as a JSON to the server</param>
        /// <param name="cancellationTimer">Limit time for a request to be completed</param>
        /// <param name="headers">Http Token Headers</param>
        /// <returns></returns>
        public HttpResponseMessage PostJsonAsMessage(string url, object value, int cancellationTimer = 0, IEnumerable<KeyValuePair<string, string>> headers = null)
        {
            // Same timeout rule as the GET methods: 0 or less waits forever.
            var cancellationToken = new CancellationTokenSource(cancellationTimer > 0 ? cancellationTimer : Timeout.Infinite);
            // A null value posts an empty body instead of "null".
            string json = string.Empty;
            try
            {
                if (value != null)
                    json = SELLEZOJsonHelper.Stringify(value).ToString();

                var content = new StringContent(json, Encoding.UTF8, "application/json");

                if (headers != null)
                {
                    foreach (var keyVal in headers)
                    {
                        // These go on the content headers, unlike the GET methods, so only content
                        // headers are valid here.
                        content.Headers.Add(keyVal.Key, keyVal.Value);
                    }
                }

                // On the shared client; GetAwaiter().GetResult() rethrows the original exception,
                // as in the GET methods.
                var resultMessage = _http.PostAsync(url, content, cancellationToken.Token).GetAwaiter().GetResult();

                if (resultMessage.IsSuccessStatusCode)
                    return resultMessage;

                throw new SELLEZORestException(string.Format(ExceptionResource.SELLEZORestException, "PostJson", resultMessage.StatusCode));
            }
            catch (OperationCanceledException ex)
            {
                throw new SELLEZOCancellationTokenException(ex);
            }
            catch (SELLEZORestException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cancellationToken.Dispose();
            }
        }

        /// <summary>
        /// Method responsable for disposing all Async content that was handled.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
