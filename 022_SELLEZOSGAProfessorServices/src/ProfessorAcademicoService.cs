/*
 * Wraps the grade and assessment endpoints of the academic web API for the professor app. Read
 * calls go through ExecutaServico, which fetches with GetStringAsync and unwraps a
 * ResultadoServico envelope into a list; write calls serialize their argument to JSON, send it
 * with PostAsyncEncrypt, and map the reply envelope to a bool, a message string or a model. Each
 * public method passes the caller's token to the base calls and logs unexpected exceptions to
 * Analytics before rethrowing, except RecuperaImagem, which turns failures into null, and
 * FecharDiario, which rethrows without logging.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.DTO;
using Newtonsoft.Json;
using SELLEZO.SGAProfessor.Services.Base;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.Framework.Mobile.Model.Logging;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.SGAProfessor.Services.DTO.Base;

namespace SELLEZO.SGAProfessor.Services
{
    public class ProfessorAcademicoService : BaseServices, IProfessorAcademicoService
    {
        IApuracaoRepository _apuracaoRepository => SELLEZOIocContainer.Current.Create<IApuracaoRepository>();
        IAlunoRepository _alunoRepository => SELLEZOIocContainer.Current.Create<IAlunoRepository>();

        public ProfessorAcademicoService(ISMCLogger logger)
        {
        }

        /// <summary>
        /// Recupera turmas do professor
        /// </summary>
        /// <param name="token"></param>
        /// <param name="parametro"></param>
        /// <returns></returns>
        public async Task<IEnumerable<ITurmaProfessorModel>> RecuperarTurmasDoProfessor(string token, Core.DTO.TodasTurmaDTO parametro)
        {
            try
            {
                // The URI template and the DTO go to ExecutaServico unformatted; items are read as
                // TurmaProfessorModel and exposed through the interface by IEnumerable covariance.
                // A null list means an empty body or an envelope without a Resultado.
                return await ExecutaServico<Model.TurmaProfessorModel>(token, "https://academico.example/Mobile.WebApi/v4/Nota/BuscarTurmasProfessor/{0}/", parametro);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"param: {parametro} method: {nameof(RecuperarTurmasDoProfessor)} erro : {ex.Message}.");
                throw ex;
            }

        }

        /// <summary>
        /// Recupera alunos da turma
        /// </summary>
        /// <param name="token"></param>
        /// <param name="parametro"></param>
        /// <returns></returns>
        public async Task<IEnumerable<IMatriculaDoAlunoModel>> RecuperarAlunosDaTurma(string token, Core.DTO.TurmaParametroDTO parametro)
        {
            try
            {
                // Same unwrapping as the class lookup, with items read as Matricula_e_AlunoModel
                // and exposed as IMatriculaDoAlunoModel.
                return await ExecutaServico<Model.Matricula_e_AlunoModel>(token, "https://academico.example/Mobile.WebApi/v4/Nota/BuscarAlunosDaTurma/{0}/", parametro);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($": param: {parametro}  erro: {ex.Message}.");
                throw ex;
            }
        }

        /// <summary>
        /// Recupera avaliação da turma
        /// </summary>
        /// <param name="token"></param>
        /// <param name="parametro"></param>
        /// <returns></returns>
        public async Task<IEnumerable<TModel>> RecuperaAvaliacaoDaTurma<TModel>(string token, Core.DTO.TurmaParametroDTO parametro)
        {
            try
            {
                // TModel is chosen by the caller, so this one endpoint can be read into any shape
                // whose properties match the JSON.
                return await ExecutaServico<TModel>(token, "https://academico.example/Mobile.WebApi/v4/Nota/BuscarAvaliacoesDaTurma/{0}/", parametro);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($": param: {parametro}  erro: {ex.Message}.");
                throw ex;
            }
        }

        /// <summary>
        /// Unwraps the envelope shared by the list endpoints, with three outcomes: Sucesso true
        /// with a non-null Valor returns the list; any other envelope that has a Resultado throws
        /// ServiceException with its Mensagem text, including a successful reply whose Valor is
        /// null; a null body, a null envelope or one without Resultado yields null. Example:
        /// {"Resultado":{"Sucesso":false,"Mensagem":"x"}} throws with x, while {"Valor":[]} returns
        /// null because Resultado is missing.
        /// </summary>
        private async Task<IEnumerable<TModel>> ExecutaServico<TModel>(string token, string uri, object parametro)
        {
            string result = await GetStringAsync(token, uri, parametro);

            if (result != null)
            {
                var resultadoServico = JsonConvert.DeserializeObject<ResultadoServico<IEnumerable<TModel>>>(result);

                if (resultadoServico != null && resultadoServico.Resultado != null && resultadoServico.Resultado.Sucesso && resultadoServico.Valor != null)
                {
                    return resultadoServico.Valor;
                }
                else if (resultadoServico?.Resultado != null)
                {
                    throw new ServiceException(resultadoServico?.Resultado.Mensagem.ToString());
                }

                // Awaiting a completed task just yields null; no further request is made.
                return await Task.FromResult<IEnumerable<TModel>>(null);
            }

            return await Task.FromResult<IEnumerable<TModel>>(null);
        }


        /// <summary>
        /// recupera imagem da pessoa
        /// </summary>
        /// <param name="parametro"></param>
        /// <returns></returns>
        public async Task<byte[]> RecuperaImagem(string token, Core.DTO.PessoaParametroDTO parametro)
        {
            // Serialization runs before the try, so a failure here reaches the caller instead of
            // becoming null.
            var param = Newtonsoft.Json.JsonConvert.SerializeObject(parametro);
            try
            {
                // The JSON is encrypted by EncryptForURL and placed as a path segment, because
                // GetByteArrayAsync receives only the finished URI.
                string paraopEncrip = Framework.Security.Portable.SELLEZOSecTokenHelper.EncryptForURL(param);
                string uri = $"https://academico.example/Mobile.WebApi/v4/Nota/BuscarImagemPessoa/{paraopEncrip}/";
                byte[] result = await GetByteArrayAsync(token, uri);

                if (result != null)
                {
                    // The body is treated as a JSON string literal holding base64 text, so the
                    // bytes are first read back as UTF-8.
                    string strImagem = Encoding.UTF8.GetString(result, 0, result.Length);
                    // Substring(1, Length - 2) drops the surrounding quote characters, and Replace
                    // turns JSON's escaped slash \/ back into /, a base64 character. Example: the
                    // six-character body "QUJD" becomes the four characters QUJD before decoding.
                    // A body shorter than two characters makes Substring throw, and malformed
                    // base64 throws too; both become null in the catch.
                    byte[] convertBase64 = Convert.FromBase64String(strImagem.Substring(1, strImagem.Length - 2).Replace("\\/", "/"));
                    return convertBase64;
                }
                return await Task.FromResult<byte[]>(null);
            }
            catch (Exception)
            {
                // Every failure is reported as null, so callers cannot tell a missing image from a
                // failed request.
                return await Task.FromResult<byte[]>(null);
            }
        }

        public async Task<bool> AtualizarNotas(string token, object listaDeApuracao)
        {
            try
            {
                // listaDeApuracao is typed object, so any serializable shape is sent as one JSON
                // document.
                var param = Newtonsoft.Json.JsonConvert.SerializeObject(listaDeApuracao);

                var resposta = await PostAsyncEncrypt(token, "https://academico.example/Mobile.WebApi/v4/Nota/AtualizarNotas", param);


                string result = await resposta.Content.ReadAsStringAsync();

                if (result != null)
                {
                    var resultadoServico = JsonConvert.DeserializeObject<ResultadoServico<string>>(result);

                    // Here Valor carries an error text, not data: success is a true Sucesso with
                    // an empty Valor. Any non-empty Valor throws ServiceException with that text,
                    // even when Sucesso is true; an empty Valor without success, or a null
                    // envelope, returns false. Example: {"Resultado":{"Sucesso":true},"Valor":""}
                    // gives true, {"Valor":"erro"} throws.
                    if (resultadoServico?.Resultado != null && resultadoServico.Resultado.Sucesso && string.IsNullOrEmpty(resultadoServico.Valor))
                    {
                        return true;
                    }
                    else if (!string.IsNullOrEmpty(resultadoServico?.Valor))
                    {
                        throw new ServiceException(resultadoServico?.Valor);
                    }

                    return false;
                }

                // Reached only when the body read is null, which is counted as success.
                return true;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($" erro : {ex.Message}. method: {nameof(AtualizarNotas)}");
                throw ex;
            }
        }

        public async Task<string> SalvarAvaliacao(string token, object avaliacao)
        {
            try
            {

                var param = Newtonsoft.Json.JsonConvert.SerializeObject(avaliacao);

                var resposta = await PostAsyncEncrypt(token, "https://academico.example/Mobile.WebApi/v4/Nota/SalvarAvaliacao", param);


                string result = await resposta.Content.ReadAsStringAsync();

                if (result != null)
                {
                    var resultadoServico = JsonConvert.DeserializeObject<ResultadoServico<string>>(result);

                    // Same convention as AtualizarNotas, but the message is returned instead of
                    // thrown: an empty string means saved, otherwise the caller gets Valor, which
                    // is null when, for example, Sucesso is false and Valor is absent.
                    if (resultadoServico?.Resultado != null && resultadoServico.Resultado.Sucesso && string.IsNullOrEmpty(resultadoServico.Valor))
                        return string.Empty;
                    else if (resultadoServico != null)
                        return resultadoServico.Valor;
                }

                // Returned only when no body was read or it deserializes to null, such as an empty
                // or literal null body.
                return "Não foi encontrado dados para esta avaliação";
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($" erro : {ex.Message}. method: {nameof(AtualizarNotas)}");
                throw ex;
            }
        }

        public async Task<TModel> BuscarAvaliacao<TModel>(string token, int SeqAvaliacao)
        {
            try
            {
                // Only the assessment key is set; the other AvaliacaoDTO members are left unset.
                var parametro = new DTO.AvaliacaoDTO {
                                     SeqAvaliacao = SeqAvaliacao
                                 };


                var param = Newtonsoft.Json.JsonConvert.SerializeObject(parametro);

                var resposta = await PostAsyncEncrypt(token, "https://academico.example/Mobile.WebApi/v4/Nota/BuscarAvaliacao", param);


                string result = await resposta.Content.ReadAsStringAsync();

                if (result != null)
                {
                    var resultadoServico = JsonConvert.DeserializeObject<ResultadoServico<TModel>>(result);

                    // A failed lookup, a missing Resultado or a null Valor all give
                    // default(TModel), which is null for reference types and zero-filled for value
                    // types; unlike ExecutaServico, a server-side failure does not throw here.
                    if (resultadoServico?.Resultado != null && resultadoServico.Resultado.Sucesso && resultadoServico.Valor != null)
                        return resultadoServico.Valor;
                    else
                        return default(TModel);
                }

                return default(TModel);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($" erro : {ex.Message}. method: {nameof(BuscarAvaliacao)}");
                throw ex;
            }
        }

        public async Task<string> ExcluirAvaliacao(string token, int SeqAvaliacao, int codPessoaProfessor)
        {
            try
            {
                var parametro = new DTO.AvaliacaoDTO
                {
                    SeqAvaliacao = SeqAvaliacao,
                    CodPessoaProfessor = codPessoaProfessor
                };

                var param = Newtonsoft.Json.JsonConvert.SerializeObject(parametro);

                var resposta = await PostAsyncEncrypt(token, "https://academico.example/Mobile.WebApi/v4/Nota/ExcluirAvaliacao", param);


                string result = await resposta.Content.ReadAsStringAsync();

                if (result != null)
                {
                    var resultadoServico = JsonConvert.DeserializeObject<ResultadoServico<string>>(result);

                    // Empty string means deleted; any other envelope returns its Valor as the
                    // server's message, and a null envelope falls through to the fixed failure
                    // text.
                    if (resultadoServico?.Resultado != null && resultadoServico.Resultado.Sucesso && string.IsNullOrEmpty(resultadoServico.Valor))
                        return string.Empty;
                    else if (resultadoServico != null)
                        return resultadoServico.Valor;
                }

                return $"Falha ao excluir esta avaliação";
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($" erro : {ex.Message}. method: {nameof(BuscarAvaliacao)}");
                throw ex;
            }
        }

        public async Task<string> AtualizarEAD(string token, int anoTurma, int semestreTurma, int seqTurma)
        {
            try
            {
                // AvaliacaoDTO is reused to carry only the class year, semester and sequence; the
                // assessment key stays unset.
                var parametro = new DTO.AvaliacaoDTO
                {
                    AnoTurma = anoTurma,
                    SemestreTurma = semestreTurma,
                    SeqTurma = seqTurma,
                };


                var param = Newtonsoft.Json.JsonConvert.SerializeObject(parametro);

                var resposta = await PostAsyncEncrypt(token, "https://academico.example/Mobile.WebApi/v4/Nota/AtualizarEAD", param);


                string result = await resposta.Content.ReadAsStringAsync();

                if (result != null)
                {
                    var resultadoServico = JsonConvert.DeserializeObject<ResultadoServico<string>>(result);

                    // Empty string means the update succeeded; any other envelope returns its
                    // Valor, possibly null.
                    if (resultadoServico?.Resultado != null && resultadoServico.Resultado.Sucesso && string.IsNullOrEmpty(resultadoServico.Valor))
                        return string.Empty;
                    else if (resultadoServico != null)
                        return resultadoServico.Valor;
                }

                return "Falha ao atualizar  EAD";
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($" erro : {ex.Message}. method: {nameof(AtualizarEAD)}");
                throw ex;
            }
        }

        public async Task<string> FecharDiario(string token, int anoTurma, int semestreTurma, int seqTurma, int codPessoaProfessor)
        {
            try
            {
                // This call has its own DTO, which carries the class keys and the professor's
                // person code.
                var parametro = new DTO.FecharDiarioDTO
                {
                    AnoTurma = anoTurma,
                    SemestreTurma = semestreTurma,
                    SeqTurma = seqTurma,
                    CodPessoaProfessor = codPessoaProfessor
                };


                var param = Newtonsoft.Json.JsonConvert.SerializeObject(parametro);

                var resposta = await PostAsyncEncrypt(token, "https://academico.example/Mobile.WebApi/v4/Nota/FecharDiario", param);


                string result = await resposta.Content.ReadAsStringAsync();
                var retorno = JsonConvert.DeserializeObject<ResultadoServico<string>>(result);
                // Sucesso false throws ServiceException with Mensagem's text, or null if there is
                // none; on success Valor is the result itself, not an error text as in
                // AtualizarEAD.
                if (!retorno.Resultado.Sucesso)
                {
                    throw new ServiceException(retorno.Resultado?.Mensagem?.ToString());
                }

                return retorno.Valor;
            }
            catch (ServiceException e)
            {
                // Both catches only rethrow; nothing is written to Analytics.
                throw e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
