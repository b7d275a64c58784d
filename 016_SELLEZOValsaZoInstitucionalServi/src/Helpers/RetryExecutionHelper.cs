using System;
using System.Net.Http;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Institucional.Services.Exceptions;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Services.Helpers
{
    /// <summary>
    /// Define a classe RetryExecutionHelper.
    /// </summary>
    public class RetryExecutionHelper
    {
        /// <summary>
        /// Tenta realizar a execução de uma Task do tipo HttpResponseMessage
        /// </summary>
        /// <param name="task">Task a ser executada</param>
        /// <param name="attempts">Qte de tentativas de execução antes da exception ser lançada</param>
        /// <param name="timeIntervalInMilisseconds">Tempo em milisegundos de intervalo entre as tantativas</param>
        /// <param name="analytics">Através esse objeto que é possivel continuar enviado as mensagens de exceptions para o Google Analytics e melhor controlar o sucesso ou não de envio dos eventos</param>
        /// <returns>Retorna uma Task</returns>
        public static async Task<HttpResponseMessage> Execute(Func<Task<HttpResponseMessage>> task, int attempts, int timeIntervalInMilisseconds, ISMCGoogleAnalytics analytics = null)
        {
            // No caso destas funções, só foram criadas para tratar as
            // exceptions do tipo ConnectivityException que são aquelas
            // exceptions lançadas quando a falha na tentar realizar a conexao
            // com o WebService (seja por  perda de conexão ou WebService desativado)

            HttpResponseMessage result = null;
            

            // A null task returns null without any attempt.
            if (task == null)
                return result;

            int numberOfFails = 0;

            // Runs exactly attempts times; zero or negative attempts return null without calling
            // task. After each failure it waits numberOfFails times the interval. With 2 and 400
            // that is 400 ms and then 800 ms, and the second wait also follows the last failure.
            for (int i = 0; i < attempts; i++)
            {
                try
                {
                    result = await task();

                    var responseContent = string.Empty;

                    if (result.IsSuccessStatusCode)
                    {
                        responseContent = await result.Content.ReadAsStringAsync();
                    }

                    // Only 200 is returned. Any other status, 201 and 204 included, throws inside
                    // the try and counts as a failed attempt.
                    switch (result.StatusCode)
                    {
                        case System.Net.HttpStatusCode.OK:
                            {
                                return result;
                            }
                        case System.Net.HttpStatusCode.Unauthorized:
                            {
                                throw new Exception(result.ReasonPhrase);
                            }
                        case System.Net.HttpStatusCode.BadRequest:
                            {
                                throw new Exception(result.ReasonPhrase);
                            }
                        case System.Net.HttpStatusCode.NotFound:
                            {
                                throw new Exception("Falha o acessar dados. Verifique sua conexão com a internet e tente novamente.");
                            }
                        default:
                            {
                                throw new Exception("Falha o acessar dados. Verifique sua conexão com a internet e tente novamente.");
                            }
                    }
                }
                catch (ConnectivityException)
                {
                    // Both catch blocks count the failure the same way, so connectivity failures
                    // and status failures share one attempt budget.
                    if (++numberOfFails > attempts)
                        throw;
                }
                catch (Exception)
                {
                    if (++numberOfFails > attempts)
                        throw;
                }

                // Waits to next try
                await Task.Delay(numberOfFails * timeIntervalInMilisseconds);
            }

            // Reached when every attempt failed, which is why callers test the result for null.
            return null;
        }

        /// <summary>
        /// Tenta realizar a execução de uma Task que irá retornar uma Classe, Array ou Enum.
        /// </summary>
        /// <typeparam name="TReturnType">Tipo que a Task irá retornar. Pode ser uma classe, array ou enum</typeparam>
        /// <param name="task">Task a ser executada</param>
        /// <param name="attempts">Qte de tentativas de execução antes da exception ser lançada</param>
        /// <param name="timeIntervalInMilisseconds">Tempo em milisegundos de intervalo entre as tantativas</param>
        /// <param name="analytics">Através esse objeto que é possivel continuar enviado as mensagens de exceptions para o Google Analytics e melhor controlar o sucesso ou não de envio dos eventos</param>
        /// <returns>Retorna uma Task</returns>
        public static async Task<TReturnType> Execute<TReturnType>(Func<Task<TReturnType>> task, int attempts, int timeIntervalInMilisseconds, ISMCGoogleAnalytics analytics = null) where TReturnType : class
        {
            // Same loop without status handling. Any value the task returns, null included, ends
            // the retries at once.
            if (task == null)
                return null;

            int numberOfFails = 0;

            for (int i = 0; i < attempts; i++)
            {
                try
                {
                    // A null result is returned as is and is not retried.
                    var result = await task();
                    return result;
                }
                catch (ConnectivityException)
                {
                    if (++numberOfFails >= attempts)
                        throw;
                }
                catch (Exception)
                {
                    if (++numberOfFails >= attempts)
                        throw;
                }

                // Waits to next try
                await Task.Delay(numberOfFails * timeIntervalInMilisseconds);
            }

            return null;
        }

        /// <summary>
        /// Tenta realizar a execução de uma Task que irá retornar um vetor de bytes.
        /// </summary>
        /// <param name="task">Task a ser executada.</param>
        /// <param name="attempts">Qte de tentativas de execução antes da exception ser lançada</param>
        /// <param name="timeIntervalInMilisseconds">Tempo em milisegundos de intervalo entre as tantativas</param>
        /// <param name="analytics">Através esse objeto que é possivel continuar enviado as mensagens de exceptions para o Google Analytics e melhor controlar o sucesso ou não de envio dos eventos</param>
        /// <returns>Retorna uma Task.</returns>
        public static async Task<byte[]> Execute(Func<Task<byte[]>> task, int attempts, int timeIntervalInMilisseconds, ISMCGoogleAnalytics analytics = null)
        {
            // Byte array variant of the same loop. Exceptions such as the one GetByteArrayAsync
            // throws on a non-success status are caught and retried.
            if (task == null)
                return null;

            int numberOfFails = 0;

            for (int i = 0; i < attempts; i++)
            {
                try
                {
                    var result = await task();
                    return result;
                }
                catch (ConnectivityException ex)
                {
                    if (++numberOfFails >= attempts)
                        throw;
                }
                catch (Exception ex)
                {
                    if (++numberOfFails >= attempts)
                        throw;
                }

                // Waits to next try
                await Task.Delay(numberOfFails * timeIntervalInMilisseconds);
            }

            return null;
        }
    }
}
