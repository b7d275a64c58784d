/*
 * Retrieves questionnaires for a student from the dynamic questionnaire endpoints. Both methods
 * serialize the user DTO, post it with the token through the inherited PostAsync, and read a
 * ResultadoServico<String> envelope whose Valor holds the questionnaire data as a string. Every
 * error, including a failure reported by the server, is sent to Analytics and becomes a null
 * return, so null is the only failure signal callers get.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Services;
using SELLEZO.Framework.Security.Portable;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services
{
    public class QuestionarioService : BaseServices, IQuestionarioService
    {
        /// <summary>
        /// Construtor
        /// </summary>
        public QuestionarioService() { }

        /// <summary>
        /// Recupera todos os questionários disponíveis para o aluno de acordo com
        /// o token informado no parâmetro.
        /// </summary>
        public async Task<IList<QuestionarioDTO>> BuscarQuestionarios(string token, UsuarioQuestionarioDTO questionario)
        {
            try
            {
                var parametroEncoded = JsonConvert.SerializeObject(questionario);
                var response = await this.PostAsync(token, Urls.BuscarQuestionarios, parametroEncoded);

                var resultado = await response.Content.ReadAsStringAsync();
                ResultadoServico<String> result = JsonConvert.DeserializeObject<ResultadoServico<String>>(resultado);

                // The exception for an unsuccessful result is caught by this method's own catch.
                // The server's message therefore reaches only Analytics, and the caller receives
                // null.
                if (result != null && !result.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(result.Resultado.Mensagem.ToString());
                }

                // Here Valor is encrypted, so it is decrypted before being parsed as the list of
                // questionnaires.
                resultado = SELLEZOSecTokenHelper.DecryptyForURL(result?.Valor);

                List<QuestionarioDTO> questionarios = JsonConvert.DeserializeObject<List<QuestionarioDTO>>(resultado);                

                return questionarios;
            }


            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"{nameof(BuscarQuestionarios)}: erro:" + ex?.Message);
                return null;
            }

        }

        public async Task<QuestionarioCPA> BuscarQuestionarioCPAAlunoStricto(string token, UsuarioQuestionarioDTO usuario)
        {
            try
            {
                var parametroEncoded = JsonConvert.SerializeObject(usuario);
                var response = await PostAsync(token, Urls.BuscarQuestionariosCPAStricto, parametroEncoded);

                var resultado = await response.Content.ReadAsStringAsync();
                ResultadoServico<String> result = JsonConvert.DeserializeObject<ResultadoServico<String>>(resultado);

                if (result != null && !result.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(result.Resultado.Mensagem.ToString());
                }

                // A null envelope passes the check above and fails here, and the catch then
                // returns null as it does for any other error.
                if (result.Valor != null)
                {
                    // Valor is plain JSON in this method and is parsed without decryption.
                    return JsonConvert.DeserializeObject<QuestionarioCPA>(result.Valor);
                }

                return null;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"{nameof(BuscarQuestionarioCPAAlunoStricto)}: erro:" + ex?.Message);
                return null;
            }
        }

    }


}
