/*
 * Calls the professor profile, roll and timesheet endpoints of the academic web API through
 * GetStringAsync or GetByteArrayAsync from BaseServices, passing the caller's token. Some
 * endpoints return the model itself and are deserialized directly, while the apuração lookups read
 * a ResultadoServico envelope and throw ServiceException when Sucesso is false. Most methods
 * rethrow UserInvalidException untouched and log other exceptions to Analytics before rethrowing;
 * RecuperarDiarioDeAcompanhamento instead swallows errors and returns an empty string, and
 * VerificarSePessoaEhAmostra logs nothing.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Services.Base;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.SGAProfessor.Services.DTO.Base;
using SELLEZO.SGAProfessor.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.SGAProfessor.Services.Model.Interface;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services.Services.Professor
{
    public class ProfessorService : BaseServices, IProfessorService
    {
        /// <summary>
        /// Recupera a configuração do sistema ano e semeder
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<ConfiguracaoModel> RecuperaConfiguracao(string token)
        {
            try
            {
                // The endpoint takes no argument, so an empty string is passed; the body is
                // deserialized straight into ConfiguracaoModel with no envelope, and a literal
                // null body gives null.
                string result = await GetStringAsync(token, "https://academico.example/Mobile.WebApi/v4/professor/BuscarSemestreAno", string.Empty);

                return JsonConvert.DeserializeObject<ConfiguracaoModel>(result);
            }
            catch (UserInvalidException e)
            {
                // UserInvalidException skips Analytics and reaches the caller with its type
                // intact.
                throw e;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"RecuperaConfiguracao: erro:{ex.Message}");
                throw ex;
            }
        }

        /// <summary>
        /// Recupera a carteirinha do professor
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async Task<string> RecuperarCarteirinhaVirtual(string token)
        {
            try
            {
                // The body is returned as received, without JSON parsing.
                return await GetStringAsync(token, "https://academico.example/Mobile.WebApi/v4/professor/BuscarCarteirinhaProfessor", string.Empty);

              
            }
            catch (UserInvalidException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"RecuperarCarteirinhaVirtual: erro:{ex.Message}");
                throw ex;
            }
        }

        /// <summary>
        /// Recupera informações  detalhadas do professor
        /// </summary>
        /// <param name="token"></param>
        /// <param name="codProfessor"></param>
        /// <returns></returns>
        public async Task<ProfessorModel> RecuperInformacoesDoProfessor(string token, string codProfessor)
        {
            try
            {


                // Two requests run in sequence, the profile and then the photo; a failure in
                // either goes to the catch below and fails the whole call.
                string result = await GetStringAsync(token,
                    "https://academico.example/Mobile.WebApi/v4/professor/BuscarDadosProfessor/{0}/", 
                    codProfessor);
                var professorModel = JsonConvert.DeserializeObject<ProfessorModel>(result);

                string uri = "";
                string param = "";
                // The photo URL is built as in ProfessorAcademicoService.RecuperaImagem: a
                // PessoaParametroDTO is serialized, encrypted with EncryptForURL and used as a
                // path segment.
                var paramStr = new PessoaParametroDTO { CodigoPessoa = codProfessor };
                param = JsonConvert.SerializeObject(paramStr);

                string paraopEncrip = SELLEZOSecTokenHelper.EncryptForURL(param);
                uri = $"https://academico.example/Mobile.WebApi/v4/Nota/BuscarImagemPessoa/{paraopEncrip}/";
                byte[] resultImg = await GetByteArrayAsync(token, uri);

                if (resultImg != null)
                {
                    string strImagem = Encoding.UTF8.GetString(resultImg, 0, resultImg.Length);
                    // Unlike RecuperaImagem, the text is stored as read, without stripping quotes,
                    // unescaping \/ or decoding base64, so Imagem holds the raw response body.
                    professorModel.Imagem = strImagem;
                }

                return professorModel;

            }
            catch (UserInvalidException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"RecuperInformacoesDoProfessor: cod_professor:{codProfessor}erro:{ex.Message}");
                throw ex;
            }
        }

        /// <summary>
        /// Recupera a apuracao de uma avalicao
        /// </summary>
        /// <param name="parametro"></param>
        /// <returns></returns>
        public async Task<IEnumerable<TModel>> RecuperarApuracaoPorAvalicao<TModel>(string token, ApuracaoParametroDTO parametro)
        {


            try
            {
                // The DTO is serialized to a JSON string before GetStringAsync, whereas
                // ProfessorAcademicoService passes the DTO object itself.
                var param = JsonConvert.SerializeObject(parametro);

                string result = await GetStringAsync(token,
                    "https://academico.example/Mobile.WebApi/v4/Nota/BuscarApuracaoPorAvaliacao/{0}/",
                    param);
                ResultadoServico<IEnumerable<TModel>> resultObj = JsonConvert.DeserializeObject<ResultadoServico<IEnumerable<TModel>>>(result);

                // Relies on the envelope carrying a Resultado; Sucesso false becomes a
                // ServiceException with Mensagem's text, otherwise Valor is returned even if null.
                if (!resultObj.Resultado.Sucesso)
                {
                    throw new ServiceException(resultObj.Resultado.Mensagem.ToString());
                }
                else
                {
                    return resultObj.Valor;
                }
            }
            catch (UserInvalidException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"RecuperarApuracaoPorAvalicao seqTurma: {parametro.SeqAvaliacao}  erro: {ex.Message}");
                throw ex;
            }
        }

        public async Task<string> RecuperarDiarioDeAcompanhamento(string token, long codigoTurma, string codProfessor, long seqTurma, int ano, int semestre, string seqUnidade)
        {
            try
            {
                // Every numeric argument is converted with ToString, so the DTO carries text only;
                // for example seqTurma 15 is sent as "15".
                var turmaParametroDTO = JsonConvert.SerializeObject(new TurmaParametroDTO
                {
                    SeqTurma = seqTurma.ToString(),
                    Semestre = semestre.ToString(),
                    Ano = ano.ToString(),
                    CodigoProfessor = codProfessor,
                    CodigoTurma = codigoTurma.ToString(),
                    SeqUnidade = seqUnidade
                });
               
                string result = await GetStringAsync(token,
                    "https://academico.example/Mobile.WebApi/v4/professor/DiarioDeAcompanhamento/{0}",
                    turmaParametroDTO);

                // The body is read as a JSON string literal, so deserializing to string removes
                // the quotes and escapes: the body "abc", quotes included, becomes abc. An empty
                // body gives null while any exception gives an empty string, so callers can tell
                // the two apart.
                if (!string.IsNullOrEmpty(result))
                {
                    var resultObj = JsonConvert.DeserializeObject<string>(result);
                    return resultObj;

                }

                return await Task.FromResult<string>(null);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"RecuperaDisciplinas: erro:{ex.Message}");
                return string.Empty;
            }
        }

        public async Task<AmostraDTO> VerificarSePessoaEhAmostra(string token, int codigoPessoa)
        {
            try
            {
                // Serializing an int yields its plain digits, so 42 becomes the text 42, which is
                // passed as the request parameter.
                var codigoPessoaJson = JsonConvert.SerializeObject(codigoPessoa);

                string result = await GetStringAsync(token,
                    "https://academico.example/Mobile.WebApi/v4/professor/VerificarAmostraProfessor/{0}",
                    codigoPessoaJson);

                // Deserialized directly with no envelope; neither catch below logs to Analytics.
                AmostraDTO resultObj = JsonConvert.DeserializeObject<AmostraDTO>(result);

                return resultObj;
            }
            catch (UserInvalidException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Recupera a apuracao de uma avalicao
        /// </summary>
        /// <param name="parametro"></param>
        /// <returns></returns>
        public async Task<IEnumerable<IAvaliacaoDoProfessorModel>> BuscarApuracaoPorAlunoTurma(string token, ApuracaoParametroDTO parametro)
        {


            try
            {
                var param = JsonConvert.SerializeObject(parametro);

                string result = await GetStringAsync(token,
                    "https://academico.example/Mobile.WebApi/v4/Nota/BuscarApuracaoPorAlunoTurma/{0}/",
                    param);
                // Items are read as the concrete AvaliacaoDoProfessorModel and returned as
                // IAvaliacaoDoProfessorModel through IEnumerable covariance, with no cast.
                ResultadoServico<IEnumerable<AvaliacaoDoProfessorModel>> resultObj = JsonConvert.DeserializeObject<ResultadoServico<IEnumerable<AvaliacaoDoProfessorModel>>>(result);

                if (!resultObj.Resultado.Sucesso)
                {
                    throw new ServiceException(resultObj.Resultado.Mensagem.ToString());
                }
                else
                {
                    return resultObj.Valor;
                }
            }
            catch (UserInvalidException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"BuscarApuracaoPorAlunoTurma seqTurma: {parametro.SeqAvaliacao}  erro: {ex.Message}");
                throw ex;
            }
        }

        public async Task<IList<EspelhoDePontoDTO>> BuscarPontosAutorizados(string token)
        {


            try
            {


                string result = await GetStringAsync(token,
                    "https://academico.example/Mobile.WebApi/v4/professor/BuscarPontosAutorizados",
                    string.Empty);
                // Newtonsoft fills the IList<EspelhoDePontoDTO> with a List<T>; a literal null
                // body returns null.
                IList<EspelhoDePontoDTO> resultObj = JsonConvert.DeserializeObject<IList<EspelhoDePontoDTO>>(result);

                return resultObj;
            }
            catch (UserInvalidException e)
            {
                throw e;
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException($"Buscar Pontos Autorizados  erro: {ex.Message}");
                throw ex;
            }
        }
    }
}
