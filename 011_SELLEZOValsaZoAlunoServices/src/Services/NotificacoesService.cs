/*
 * Sends a student's notification settings and device tokens to the web API in one POST. Success is
 * judged only by the HTTP status code.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services.Services
{
    public class NotificacoesService : BaseServices, INotificacoesService
    {
        /// <summary>
        /// Atualiza as configurações de notificação do aluno.
        /// </summary>
        public async Task<bool> AtualizarNotificacoes(string token, DTO.Notificacao notificacao)
        {
            try
            {
                // Copies each setting from notificacao into the request body, so a null
                // notificacao fails here before any request is sent.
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

                var httpResponseMessage = await PostAsync("https://servicos.example/Mobile.WebApi/v4/aluno/AtualizarNotificacoes", JsonConvert.SerializeObject(parametro));

                //verificando se retornou o resultado com sucesso
                if (!httpResponseMessage.IsSuccessStatusCode)
                    throw NotificacaoException.New();

                // The method never returns false: it either returns true or throws.
                return true;
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the exception type and stack trace for the caller.
                throw;
            }
        }
    }
}
