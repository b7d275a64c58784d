/*
 * Client for the messaging and notification endpoints of the web API. Every method serializes its
 * input with Json.NET, sends it through the inherited GetAsync, with the parameter in a URL
 * holding a {0} placeholder, or PostAsync, with the parameter as the body, and deserializes the
 * reply, mostly as a ResultadoServico envelope whose Valor is returned. Single-message deletions
 * go through GET and check Resultado.Sucesso, while the batch overloads POST a list and read a
 * bare bool. Each method tracks failures with Analytics and rethrows; the class keeps no
 * connectivity field and has no explicit constructor.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Comunicacao;

namespace SELLEZO.ValsaZo.Aluno.Services
{
    public class ComunicacaoService : BaseServices, IComunicacaoService
    {
        public async Task<IEnumerable<QuantidadeMensagemGrupo>> BuscarDadosGrupoMensagem(string token,GruposMensagemParametroDTO parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                // The DTO is serialized whole and handed to GetAsync with a URL holding a {0}
                // placeholder; the other GET methods below follow the same pattern.
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/BuscarDadosGrupoMensagem/{0}", dadosSerializados);

                var content = await response.Content.ReadAsStringAsync();
                var result = JsonConvert.DeserializeObject<ResultadoServico<IEnumerable<QuantidadeMensagemGrupo>>>(content);
                if (!result.Resultado.Sucesso)
                {
                    await Task.FromResult(0);
                }
                return result.Valor;
            }
            catch (Exception e)
            {
                // Both the message and the inner exception go into the log line; a null
                // InnerException formats as an empty string.
                Analytics.TrackApplicationException(String.Format("BuscarDadosGrupoMensagem erro: {0}, {1}",e.Message, e.InnerException));
                throw e;
            }
        }

        public async Task<IEnumerable<MensagemRecebida>> BuscarMensagensRecebidasGrupo(string token, BuscarMensagensParametroDTO parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/BuscarMensagensRecebidasGrupo/{0}", dadosSerializados);

                var content = await response.Content.ReadAsStringAsync();
                if (content == null)
                {
                    await Task.FromResult(0);
                }
                var result = JsonConvert.DeserializeObject<ResultadoServico<IEnumerable<MensagemRecebida>>>(content);
                // Only Valor is read and Resultado is not consulted, so a failure reported in the
                // envelope is not turned into an exception here.
                return result.Valor;
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("BuscarMensagensRecebidasGrupo erro: " + e.Message);
                throw e;
            }
        }

        public async Task<IEnumerable<MensagemEnviada>> BuscarMensagensEnviadasGrupo(string token, BuscarMensagensParametroDTO parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/BuscarMensagensEnviadasGrupo/{0}", dadosSerializados);

                // The body is deserialized inline; as with received messages, only Valor is
                // returned.
                var result = JsonConvert.DeserializeObject<ResultadoServico<IEnumerable<MensagemEnviada>>>(await response.Content.ReadAsStringAsync());
                return result.Valor;
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("BuscarMensagensEnviadasGrupo erro: " + e.Message);
                // The bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Loads the data of one message with the same GET-and-envelope pattern, returning Valor
        /// without a Sucesso check.
        /// </summary>
        public async Task<MensagemData> BuscarMensagem(string token, MensagemParametroDTO parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/BuscarMensagem/{0}", dadosSerializados);

                var content = await response.Content.ReadAsStringAsync();
                if (content == null)
                {
                    await Task.FromResult(0);
                }
                var result = JsonConvert.DeserializeObject<ResultadoServico<MensagemData>>(content);
                return result.Valor;
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("BuscarMensagem erro: " + e.Message);
                throw e;
            }
        }


        public async Task<bool> ExcluirMensagemEnviada(string token, ExclusaoMensagemParametroDTO parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/ExcluirMensagemEnviada/{0}", dadosSerializados);

                // A null response from GetAsync yields false without reading any body.
                if (response == null)
                {
                    return await Task.FromResult(false);
                }

                var result = JsonConvert.DeserializeObject<ResultadoServico<bool>>(await response.Content.ReadAsStringAsync());

                // On success the server's bool is returned; on failure the server message becomes
                // a plain Exception, which the catch below logs and rethrows.
                if (result.Resultado.Sucesso)
                {
                    return result.Valor;
                }

                throw new Exception(result.Resultado.Mensagem.ToString());
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("ExcluirMensagemEnviada erro: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Batch overload: the whole list is serialized into one JSON array and POSTed to a
        /// different endpoint, e.g. two DTOs become [{...},{...}].
        /// </summary>
        public async Task<bool> ExcluirMensagemEnviada(string token, List<ExclusaoMensagemParametroDTO> parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await PostAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/ExcluirMensagensEnviadas", dadosSerializados);

                if (response == null)
                {
                    return await Task.FromResult(false);
                }

                // The batch endpoint's body is read as a bare JSON bool, not a ResultadoServico
                // envelope, so there is no server message to surface.
                return JsonConvert.DeserializeObject<bool>(await response.Content.ReadAsStringAsync());

            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("Excluir Mensagens Enviadas erro: " + e.Message);
                throw e;
            }
        }


        /// <summary>
        /// Same flow as the single sent-message deletion, against the received-message endpoint.
        /// </summary>
        public async Task<bool> ExcluirMensagemRecebida(string token, ExclusaoMensagemParametroDTO parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/ExcluirMensagemRecebida/{0}", dadosSerializados);

                if (response == null)
                {
                    return await Task.FromResult(false);
                }

                var result = JsonConvert.DeserializeObject<ResultadoServico<bool>>(await response.Content.ReadAsStringAsync());

                if (result.Resultado.Sucesso)
                {
                    return result.Valor;
                }

                throw new Exception(result.Resultado.Mensagem.ToString());
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("Excluir Mensagem Recebida erro: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Batch overload for received messages; it posts the list and reads a bare bool, like the
        /// sent-message batch.
        /// </summary>
        public async Task<bool> ExcluirMensagemRecebida(string token, List<ExclusaoMensagemParametroDTO> parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await PostAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/ExcluirMensagensRecebidas", dadosSerializados);

                if (response == null)
                {
                    return await Task.FromResult(false);
                }

                return JsonConvert.DeserializeObject<bool>(await response.Content.ReadAsStringAsync());

            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("Excluir Mensagens Recebidas erro: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Returns the participants of a group taken from the envelope's Valor, parsed directly
        /// from the response body.
        /// </summary>
        public async Task<IEnumerable<Participante>> BuscarParticipantesGrupo(string token, BuscarParticipantesGrupoParametroDTO parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/BuscarParticipantesGrupo/{0}", dadosSerializados);

                var result = JsonConvert.DeserializeObject<ResultadoServico<IEnumerable<Participante>>>(await response.Content.ReadAsStringAsync());
                return result.Valor;

            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("Buscar Participantes Grupo erro: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Same request and envelope as BuscarParticipantesGrupo, sent to the endpoint whose name
        /// ends in SemFoto.
        /// </summary>
        public async Task<IEnumerable<Participante>> BuscarParticipantesGrupoSemFoto(string token, BuscarParticipantesGrupoParametroDTO parametro)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(parametro);
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/BuscarParticipantesGrupoSemFoto/{0}", dadosSerializados);

                var result = JsonConvert.DeserializeObject<ResultadoServico<IEnumerable<Participante>>>(await response.Content.ReadAsStringAsync());
                return result.Valor;

            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("Buscar Participantes Grupo erro: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Posts the message as a JSON body and returns the int Valor of the reply envelope without
        /// checking Resultado.Sucesso.
        /// </summary>
        public async Task<int> EnviarMensagem(string token, EnvioMensagem param)
        {
            try
            {
                var dadosSerializados = JsonConvert.SerializeObject(param);
                // The URL ends in a slash and carries no placeholder, since the message travels in
                // the POST body.
                var response = await PostAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/EnviarMensagem/", dadosSerializados);

                var result = JsonConvert.DeserializeObject<ResultadoServico<int>>(await response.Content.ReadAsStringAsync());

                if (response == null)
                {
                    return await Task.FromResult(0);
                }

                return await Task.FromResult(result.Valor);
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("Enviar Mensagem erro: " + e.Message);
                throw e;
            }
        }

        public int CodigoPessoa { get; set; }
        public async Task<int> RecuperarCodigoPessoaAluno(string token, int matricula)
        {
            try
            {
                // An int serializes to its bare digits, so matricula 12345 is sent as 12345.
                var dadosSerializados = JsonConvert.SerializeObject(matricula);
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/RecuperarCodigoPessoaAluno/{0}", dadosSerializados);

                if (response == null)
                {
                    return await Task.FromResult(0);
                }
                var result = JsonConvert.DeserializeObject<ResultadoServico<int>>(await response.Content.ReadAsStringAsync());
                // Resultado.Sucesso is not checked; the int Valor is returned as sent.
                return await Task.FromResult(result.Valor);
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("Enviar Mensagem erro: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Fetches notifications for a user and application type; it is the only list-returning
        /// method here that throws when Resultado.Sucesso is false.
        /// </summary>
        public async Task<IEnumerable<NotificacaoDTO>> BuscarListaDeNotificacao(string token, int codigoUsuario, TipoAplicacao tipoAplicacao)
        {
            try
            {
                // Unlike the other methods, the request DTO is built here from the user code and
                // application type.
                var parametros = new NotificacaoParametroDTO { CodigoUsuario = codigoUsuario, TipoAplicacao = tipoAplicacao };
                var dadosSerializados = JsonConvert.SerializeObject(parametros);

                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/comunicacao/BuscarListaDeNotificacao/{0}", dadosSerializados);

                var resultContent = await response.Content.ReadAsStringAsync();
                // Deserialization runs on a thread-pool task through Task.Run, so the JSON parsing
                // happens off the calling thread while it is awaited.
                var resultado = await Task.Run(() => JsonConvert.DeserializeObject<ResultadoServico<List<NotificacaoDTO>>>(resultContent));

                // A failed envelope becomes whatever exception ExceptionHelper.Create builds from
                // the server message; a UsuarioInvalidoException is then rethrown as a new
                // instance, and any other is tracked and rethrown unchanged by the bare throw.
                if (!resultado.Resultado.Sucesso)
                    throw SELLEZO.ValsaZo.Aluno.Services.Helpers.ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());

                return resultado.Valor;
            }
            catch (SELLEZO.ValsaZo.Aluno.Services.Exceptions.UsuarioInvalidoException novoUsuarioInvalidoException)
            {
                throw new Exceptions.UsuarioInvalidoException(novoUsuarioInvalidoException.Message);
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("BuscarListaDeNotificacao: erro:" + e.Message);
                throw;
            }
        }
    }
}
