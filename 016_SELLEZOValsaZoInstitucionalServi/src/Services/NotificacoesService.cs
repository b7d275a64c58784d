/*
 * Sends a device's notification settings to the notification endpoint. The institutional token and
 * the Notificacao fields are packed into one JSON body and posted through the inherited PostAsync
 * overload without a token, which has its own retries. A response that is not successful becomes a
 * NotificacaoException.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.ValsaZo.Institucional.Services.Base;
using SELLEZO.ValsaZo.Institucional.Services.Exceptions;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using System;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Institucional.Services.Services
{
    /// <summary>
    /// Implementa os métodos referentes a notificação de aluno.
    /// </summary>
    public class NotificacoesService : BaseServices, INotificacoesService
    {
        /// <summary>
        /// Enviar token do dispositivo.
        /// </summary>
        /// <param name="token">Token institucional.</param>
        /// <param name="notificacao">Dados de notificação do dispositivo.</param>
        /// <returns>Retorna se foi realizado a operação.</returns>
        public async Task<bool> AtualizarNotificacoes(string token, Notificacao notificacao)
        {
            try
            {
                // The anonymous type's property names become the JSON keys exactly as written, and
                // the institutional token travels in the body rather than in an Authorization
                // header.
                var parametroRetorno = new
                {
                    tokenInstitucional = token,
                    tokenNotificacao = notificacao.TokenNotificacao,
                    permiteNotificacoes = notificacao.PermiteNotificacoes,
                    notificacoesGerais = notificacao.NotificacoesGerais,
                    notificacoesSGA = notificacao.NotificacoesSGA,
                    nomeDispositivo = notificacao.NomeDispositivo,
                    tokenFirebase = notificacao.TokenFirebase
                };
                string json = JsonConvert.SerializeObject(parametroRetorno);

                // The two-argument overload sends the body as UTF-8 application/json with no
                // Authorization header.
                var response = await this.PostAsync(Settings.AtualizarNotificacoes, json);
                // Caso não tenha retornado sucesso.
                if (!response.IsSuccessStatusCode)
                {
                    // Retorna uma exceção.
                    throw NotificacaoException.New();
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see the same failure.
                throw;
            }
        }
    }
}
