/*
 * Wraps the attendance endpoints of the mobile web API, turning typed arguments into JSON or query
 * parameters and the JSON replies back into models. Read calls go through the base class's
 * GetStringAsync with the caller's token, while SalvarFrequenciaAluno and EncerrarChamada send a
 * body through PostAsync and read a Result envelope. BuscarDadosFrequencia and BuscarFlags expect
 * a ResultadoServico<T> envelope and turn a failed result into a ServiceException. Failures are
 * logged through the base class's Analytics and then rethrown, except in BuscarDataServidor, which
 * falls back to the device clock.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.DTO.Frequencia;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.SGAProfessor.Services.DTO.Base;
using SELLEZO.SGAProfessor.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using SELLEZO.SGAProfessor.Services.Model.Frequencia;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Services
{
    public class FrequenciaService : SELLEZO.SGAProfessor.Services.Base.BaseServices, IFrequenciaService
    {
        /// <summary>
        /// Appended only to the ServiceException text thrown by SalvarFrequenciaAluno; the three
        /// leading newlines set it apart from the server's own message.
        /// </summary>
        readonly string mensagemNaoSalvo = "\n\n\nNão foi possível enviar a apuração de frequência para o SGA. Dados salvos apenas localmente.";

        /// <summary>
        /// Needs no setup: every call gets its token and parameters as arguments, and the only
        /// instance field is the readonly message above.
        /// </summary>
        public FrequenciaService()
        {          
        }

        /// <summary>
        /// Lists the lessons of one class taught by one professor; both identifiers go to the
        /// server together as one JSON object.
        /// </summary>
        public async Task<IEnumerable<AulaFrequenciaModel>> BuscarAulasTurma(string token, int codigoProfessor, long sequencialTurma)
        {
            try
            {
                AulasTurmaParametroDTO parametro = new AulasTurmaParametroDTO() { CodigoProfessor = codigoProfessor, SequencialTurma = sequencialTurma };
                var parametroJson = JsonConvert.SerializeObject(parametro);

                // The URI keeps its {0} placeholder, and the serialized parameter is passed next
                // to it to GetStringAsync.
                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/BuscarAulasTurma/{0}/";
                string content = await GetStringAsync(token, uri, parametroJson);
                if (content != null)
                {
                    var lista = JsonConvert.DeserializeObject<IEnumerable<AulaFrequenciaModel>>(content);
                    return lista;
                }
                // A null reply gives an empty list, not null, so callers can enumerate the result
                // without checking it.
                return new List<AulaFrequenciaModel>();
            }
            catch (UserInvalidException)
            {
                // UserInvalidException passes through with no analytics entry; any other exception
                // is logged by its message and then rethrown unchanged.
                throw;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("BuscarAulasTurma: erro:" + ex.Message);
                throw;
            }
        }

        public async Task<IEnumerable<TurmaFrequenciaModel>> BuscarTurmasFrequencia(string token, int codigoProfessor)
        {
            try
            {
                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/BuscarTurmasFrequencia/{0}/";
                // Unlike BuscarAulasTurma, the single professor code is sent as its plain decimal
                // string and not as JSON.
                string content = await GetStringAsync(token, uri, codigoProfessor.ToString());
                if (content != null)
                {
                    var lista = JsonConvert.DeserializeObject<IEnumerable<TurmaFrequenciaModel>>(content);
                    return lista;
                }
                return new List<TurmaFrequenciaModel>();
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("BuscarTurmasFrequencia: erro:" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Sends the whole collection as one JSON array in a single POST, so the server's one reply
        /// covers every student in it.
        /// </summary>
        public async Task<bool> SalvarFrequenciaAluno(string token, IEnumerable<FrequenciaAlunoParametroDTO> frequenciaAluno)
        {
            try
            {
                var parametroJson = JsonConvert.SerializeObject(frequenciaAluno);

                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/SalvarFrequenciaAluno";
                var s = await PostAsync(token, uri, parametroJson);

                // The body is read whatever the HTTP status; only the Result envelope decides
                // between true, false and an exception.
                var content = await s.Content.ReadAsStringAsync();

                if (content != null)
                {
                    var result = JsonConvert.DeserializeObject<Result>(content);
                    // A Valor shorter than 3 characters counts as "no error text"; a longer one
                    // means the server returned a message even with Sucesso set. A null Valor also
                    // counts as no error text.
                    if (result.Resultado != null && result.Resultado.Sucesso && (result.Valor?.Length ?? 0) < 3)
                    {
                        return true;
                    }
                    else if (!string.IsNullOrEmpty(result.Valor))
                    {
                        // For example, a Valor of "Falha" (5 characters) with Sucesso true lands
                        // here, and the caller sees "Falha" followed by the blank lines and the
                        // local-save notice.
                        throw new ServiceException(result?.Valor + mensagemNaoSalvo);
                    }
                    else
                    {
                        // A failed or missing Resultado with an empty Valor reports false and
                        // raises no exception.
                        return false;
                    }
                }
                return false;
            }
            catch (UserInvalidException ex)
            {
                Analytics.TrackApplicationException("SalvarFrequenciaAluno: erro:" + ex.Message);
                throw;
            }
            catch (ServiceException ex)
            {
                // The ServiceException thrown above is caught here, logged, and rethrown, so the
                // caller still receives it.
                Analytics.TrackApplicationException("SalvarFrequenciaAluno: erro:" + ex.Message);
                throw;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("SalvarFrequenciaAluno: erro:" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Asks the server for its current date, sending no token and no parameter, and always
        /// yields some date unless the user is invalid.
        /// </summary>
        public async Task<DateTime> BuscarDataServidor()
        {
            try
            {
                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/DataServidor";
                string content = await GetStringAsync(string.Empty, uri, string.Empty);
                if (content != null)
                {
                    DateTime data = JsonConvert.DeserializeObject<System.DateTime>(content);
                    // A reply that deserializes to DateTime.MinValue counts as having no date, so
                    // the device's local time is used.
                    if (data != DateTime.MinValue)
                    {
                        return data;
                    }
                    return DateTime.Now;
                }
                return DateTime.Now;
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (ServiceException)
            {
                // A ServiceException also falls back to local time, without an analytics entry.
                return DateTime.Now;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("EncerrarChamada: erro:" + ex.Message);
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Posts the closing of a roll call and returns true only when the envelope reports success
        /// with a Valor shorter than 3 characters.
        /// </summary>
        public async Task<bool> EncerrarChamada(string token, EncerrarChamadaParametroDTO parametro)
        {
            try
            {
                var parametroJson = JsonConvert.SerializeObject(parametro);

                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/EncerrarChamada";
                var s = await PostAsync(token, uri, parametroJson);

                var content = await s.Content.ReadAsStringAsync();

                if (content != null)
                {
                    var result = JsonConvert.DeserializeObject<Result>(content);
                    if (result.Resultado != null && result.Resultado.Sucesso && (result.Valor?.Length ?? 0) < 3)
                    {
                        return true;
                    }
                    else
                    {
                        // Stricter than SalvarFrequenciaAluno: any non-success throws, even with
                        // an empty Valor, and no local-save notice is added; the general catch
                        // below logs it before rethrowing.
                        throw new ServiceException(result?.Valor);
                    }
                }
                return false;
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("EncerrarChamada: erro:" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Fetches the students' attendance marks for one lesson, keyed only by the lesson's
        /// sequential number.
        /// </summary>
        public async Task<IEnumerable<AlunoAulaFrequenciaModel>> BuscarApuracaoFrequenciaAula(string token, long sequencialAula)
        {
            try
            {
                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/BuscarApuracaoFrequenciaAula/{0}/";
                string content = await GetStringAsync(token, uri, sequencialAula.ToString());
                // The content goes straight to the deserializer; there is no empty-list fallback
                // here as there is in BuscarAulasTurma.
                var lista = JsonConvert.DeserializeObject<IEnumerable<AlunoAulaFrequenciaModel>>(content);
                return lista;
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("BuscarApuracaoFrequenciaAula: erro:" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Takes the same JSON parameter as BuscarAulasTurma but calls a different endpoint, and
        /// the reply is deserialized without a null check.
        /// </summary>
        public async Task<IEnumerable<AulaFrequenciaModel>> BuscarAulasTurmaPermiteLancamento(string token, int codigoProfessor, long sequencialTurma)
        {
            try
            {
                AulasTurmaParametroDTO parametro = new AulasTurmaParametroDTO() { CodigoProfessor = codigoProfessor, SequencialTurma = sequencialTurma };
                var parametroJson = JsonConvert.SerializeObject(parametro);

                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/BuscarAulasTurmaPermiteLancamento/{0}/";
                string content = await GetStringAsync(token, uri, parametroJson);
                var listaAula = JsonConvert.DeserializeObject<IEnumerable<AulaFrequenciaModel>>(content);
                return listaAula;
            }
            catch (UserInvalidException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("BuscarAulasTurma: erro:" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns the professor's attendance summary; when DataInicio is omitted, DataInicial goes
        /// out as null.
        /// </summary>
        public async Task<DadosFrequenciaDTO> BuscarDadosFrequencia(string token, int codigoProfessor, DateTime? DataInicio = null)
        {
            try
            {
                ApuracaoFrequenciaAulaFiltroDTO parametro = new ApuracaoFrequenciaAulaFiltroDTO();
                parametro.CodigoProfessor = codigoProfessor.ToString();
                parametro.DataInicial = DataInicio;

                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/BuscarDadosFrequencia/{0}/";
                // The filter DTO itself is handed to GetStringAsync, not a JSON string, so this
                // uses a different base overload.
                string content = await GetStringAsync(token, uri, parametro);

                if (content != null)
                {
                    var result = JsonConvert.DeserializeObject<ResultadoServico<DadosFrequenciaDTO>>(content);
                    // Success needs a Resultado with Sucesso set and a non-null Valor; anything
                    // else raises a ServiceException built from Resultado.Mensagem.
                    if (result.Resultado != null && result.Resultado.Sucesso && result.Valor != null)
                    {
                        return result.Valor;
                    }
                    else
                    {
                        throw new ServiceException(result?.Resultado.Mensagem.ToString());
                    }
                }
                // A null reply yields a null DTO rather than an exception.
                return await Task.FromResult<DadosFrequenciaDTO>(null);
            }
            catch (ServiceException ex)
            {
                Analytics.TrackApplicationException("BuscarDadosFrequencia: erro:" + ex.Message);
                throw;
            }
            catch (System.Exception ex)
            {
                Analytics.TrackApplicationException("BuscarDadosFrequencia: erro:" + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Gets per-lesson flag records for one class, sending a professor and class DTO through
        /// the object overload of GetStringAsync.
        /// </summary>
        public async Task<List<AulaFrequenciaFlagsDTO>> BuscarFlags(string token, int codigoProfessor, long seqturma)
        {
            try
            {
                AulaTurmaDTO parametro = new AulaTurmaDTO() { CodigoProfessor = codigoProfessor, SequencialTurma = seqturma };

                string uri = "https://api.universidade.example/AppMobile.WebApi/v4/frequencia/BuscarAulasTurmaFlags/{0}/";
                string content = await GetStringAsync(token, uri, parametro);

                if (content != null)
                {
                    var result = JsonConvert.DeserializeObject<ResultadoServico<List<AulaFrequenciaFlagsDTO>>>(content);
                    if (result.Resultado != null && result.Resultado.Sucesso && result.Valor != null)
                    {
                        return result.Valor;
                    }
                    else
                    {
                        throw new ServiceException(result?.Resultado.Mensagem.ToString());
                    }
                }
                return await Task.FromResult<List<AulaFrequenciaFlagsDTO>>(null);
            }
            catch (System.Exception ex)
            {
                // This single catch logs every failure before rethrowing it, including
                // UserInvalidException and the ServiceException raised above.
                Analytics.TrackApplicationException("BuscarDadosFrequencia: erro:" + ex.Message);
                throw;
            }
        }
    }
}
