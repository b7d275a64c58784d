/*
 * Retries an HTTP task or a byte-array task with a pause that grows after each failure. The
 * response overload returns the first 200 result. On any other status it throws
 * UserInvalidException for 401 and a plain Exception otherwise, and the catches of the same loop
 * handle both. A 401 is retried once only when ApplicationPropertiesProfessor.ValidarToken()
 * returns true, while other failures are counted and retried. The byte-array overload checks no
 * status and rethrows once the failures reach the attempt count. Both return null when task is
 * null.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Exceptions;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services.Helper
{
    public class RetryExecutionHelper
    {
        /// <summary>
        /// Example with 2 attempts and 400 ms: a failure raises numberOfFails to 1 and waits 400
        /// ms. A second failure raises it to 2 and waits 800 ms. Since 2 is not greater than 2,
        /// nothing is rethrown and the method returns null.
        /// </summary>
        public static async Task<HttpResponseMessage> Execute(Func<Task<HttpResponseMessage>> task, int attempts, int timeIntervalInMilisseconds, ISMCGoogleAnalytics analytics = null)
        {
            if (task == null)
            {
                return null;
            }

            int numberOfFails = 0;

            for (int initialExecution = 0; initialExecution < attempts; initialExecution++)
            {
                try
                {
                    HttpResponseMessage result = await task();

                    // Only 200 counts as success. A 201, 204 or any other 2xx falls through to the
                    // last branch and is retried as a failure.
                    if (result.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        return result;
                    }
                    else if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        // The throws in this chain are caught by the handlers of this same try, so
                        // they lead to another attempt or a rethrow, not straight out of the
                        // method.
                        throw new UserInvalidException(result.ReasonPhrase);
                    }
                    else if (result.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        throw new Exception(result.ReasonPhrase);
                    }
                    else if (result.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        throw new Exception("Falha o acessar dados. Verifique sua conexão com a internet e tente novamente.");
                    }
                    else if (result.StatusCode != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception("Falha o acessar dados. Verifique sua conexão com a internet e tente novamente.");
                    }
                }
                catch (UserInvalidException)
                {
                    // Short-circuits: when numberOfFails is already 1, the token is not checked
                    // again and the 401 is rethrown, even when the earlier failure was of another
                    // kind. On a first failure, a true result from ValidarToken counts it and
                    // retries, while a false result rethrows.
                    if (numberOfFails != 1 && await ApplicationPropertiesProfessor.ValidarToken())
                    {
                        numberOfFails++;
                    } else
                    {
                        throw;
                    }
                }
                catch (ConnectivityException)
                {
                    numberOfFails++;
                    if (numberOfFails > attempts)
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    numberOfFails++;
                    if (numberOfFails > attempts)
                    {
                        throw;
                    }
                }

                // Runs after every failed attempt, including the last one, so the pause grows
                // linearly as failures × interval.
                await Task.Delay(numberOfFails * timeIntervalInMilisseconds);
            }

            // Reached when all attempts fail without a rethrow, or when attempts is zero or less
            // and task is never called.
            return null;
        }

        /// <summary>
        /// Returns whatever the first call that does not throw yields, null included, with no
        /// status check.
        /// </summary>
        public static async Task<byte[]> Execute(Func<Task<byte[]>> task, int attempts, int timeIntervalInMilisseconds, ISMCGoogleAnalytics analytics = null)
        {
            if (task == null)
            {
                return null;
            }

            int numberOfFails = 0;

            for (int initialExecution = 0; initialExecution < attempts; initialExecution++)
            {
                try
                {
                    var result = await task();
                    return result;

                }
                catch (ConnectivityException)
                {
                    numberOfFails++;
                    // Uses >= rather than >, so with 2 attempts the first failure waits 400 ms and
                    // the second is rethrown. The final null is reached only when attempts is zero
                    // or less.
                    if (numberOfFails >= attempts)
                    {
                        throw;
                    }
                }
                catch (Exception)
                {
                    numberOfFails++;
                    if (numberOfFails >= attempts)
                    {
                        throw;
                    }
                }

                await Task.Delay(numberOfFails * timeIntervalInMilisseconds);
            }

            return null;
        }
    }
}
