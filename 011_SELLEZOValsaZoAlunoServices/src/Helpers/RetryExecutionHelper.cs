using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZoAluno.Services.Exceptions;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Helpers
{
    /// <summary>
    /// Runs an HTTP call up to a given number of times, waiting longer after each failure.
    /// </summary>
    public class RetryExecutionHelper
    {
        /// <summary>
        /// Returns the response only on 200 OK. Returns null when task is null, when attempts is
        /// zero or less, or when every attempt fails without a rethrow. A 401 is never retried.
        /// </summary>
        public static async Task<HttpResponseMessage> Execute(Func<Task<HttpResponseMessage>> task, int attempts, int timeIntervalInMilisseconds)
        {
            if (task == null)
                return null;

            var numberOfFails = 0;
            // The loop runs at most `attempts` times. Each failure adds one to numberOfFails, so
            // it never exceeds `attempts` and the "> attempts" rethrows below do not fire. When
            // all tries fail, the method ends with null instead of an exception.
            for (var initialExecution = 0; initialExecution < attempts; initialExecution++)
            {
                try
                {
                    // Realiza a requisição
                    HttpResponseMessage response = await task();

                    // Any status other than 200 is turned into an exception, so a 204 or 201 is
                    // also treated as a failure and retried.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return response;
                    }
                    else if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Thrown here so that the UnauthorizedAccessException handler below turns
                        // it into UsuarioInvalidoException at once, without further attempts.
                        throw new UnauthorizedAccessException();
                    }
                    else
                    {
                        throw HttpStatusCodeException.New(response);
                    }
                }
                catch (ConnectionFailException)
                {
                    numberOfFails++;

                    //se aconteceram mais falhas do que a quantidade de tentativas informada, relança o erro
                    if (numberOfFails > attempts)
                        throw;
                }
                catch (ConnectivityException)
                {
                    numberOfFails++;

                    //se aconteceram mais falhas do que a quantidade de tentativas informada, relança o erro
                    if (numberOfFails > attempts)
                        throw;
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Its Message is a fixed login-redirect text whatever the original said.
                    throw new UsuarioInvalidoException(ex.Message);
                }
                catch (Exception)
                {
                    // Catches everything else, including the HttpStatusCodeException raised for
                    // non-OK statuses, so those count as retryable failures.
                    numberOfFails++;

                    //se aconteceram mais falhas do que a quantidade de tentativas informada, relança o erro
                    if (numberOfFails > attempts)
                        throw;
                }

                //aguarda um delay
                await Task.Delay(numberOfFails * timeIntervalInMilisseconds);
            }

            return null;
        }
    }
}
