using Newtonsoft.Json;
using SELLEZO.SGAProfessor.Services.Base;
using SELLEZO.SGAProfessor.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using System;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services
{
    /// <summary>
    /// Sends the device's notification settings and push tokens for the signed-in teacher.
    /// </summary>
    public class NotificacoesService : BaseServices, INotificacoesService
    {
        /// <summary>
        /// Atualiza as configurações de notificação do professor. NotificacoesSGA carries the
        /// teacher's own choice.
        /// </summary>
        public async Task<bool> AtualizarNotificacoes(string token, Notificacao notificacao)
        {
            try
            {
                // The token travels in the body, as the POST helpers send no Authorization.
                var parametro = new
                {
                    Token = token,
                    TokenNotificacao = notificacao.TokenNotificacao,
                    PermiteNotificacoes = notificacao.PermiteNotificacoes,
                    NotificacoesGerais = notificacao.NotificacoesGerais,
                    NotificacoesSGA = notificacao.NotificacoesSGA,
                    NomeDispositivo = notificacao.NomeDispositivo,
                    TokenFirebase = notificacao.TokenFirebase,
                };

                var httpResponseMessage = await PostAsync(Settings.AtualizarNotificacoes, JsonConvert.SerializeObject(parametro));

                // A null response means every attempt failed.
                if (httpResponseMessage == null || !httpResponseMessage.IsSuccessStatusCode)
                {
                    throw NotificacaoException.New();
                }

                return true;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"{nameof(AtualizarNotificacoes)}: erro:" + ex.Message);
                throw;
            }
        }
    }
}
