/*
 * Wraps the student-and-class endpoints of the web API. Each method serializes its arguments to
 * JSON, sends them with the caller's token through the inherited GetAsync or PostAsyncEncrypt, and
 * reads the reply body. Three methods expect a ResultadoServico envelope and test
 * Resultado.Sucesso before returning Valor, while the URL lookup reads a bare string. Failures are
 * tracked through Analytics but reported differently: two methods throw
 * AlunoServiceErrorException, one returns the error text and one returns an empty string. In the
 * three methods that catch it separately, a UsuarioInvalidoException is rethrown as a new instance
 * with the same message rather than turned into a service error.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Resources;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Services
{
    public class AlunoTurmaService : BaseServices ,IAlunoTurmaService
    {
        private ISMCConnectivity _connectivity;
        public AlunoTurmaService(ISMCConnectivity connectivity)
        {

            _connectivity = connectivity;


        }


        public async Task<AlunoTurma> RecuperaAlunoTurma(string token, long codTurma)
        {
            try
            {
             
                // The anonymous object serializes to a single-key JSON object, e.g. codTurma 42
                // gives {"CODTURMA":42}, with the key in this upper-case spelling.
                var parametros = new { CODTURMA = codTurma };
                var dadosSerializados = JsonConvert.SerializeObject(parametros);

                // The serialized JSON is handed to the inherited GetAsync together with a URL
                // holding a {0} placeholder.
                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/aluno/BuscarDadosAlunoTurma/{0}", dadosSerializados);
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<AlunoTurma>>(await response.Content.ReadAsStringAsync());

                // The AlunoServiceErrorException raised here is still inside the try, so it falls
                // into the general catch below, is tracked in Analytics and is rethrown as a fresh
                // AlunoServiceErrorException with the same message.
                if (!resultado.Resultado.Sucesso)
                    throw new Exceptions.AlunoServiceErrorException(resultado.Resultado.Mensagem.ToString());

                return await Task.FromResult(resultado?.Valor); 

            }
            catch (SELLEZO.ValsaZo.Aluno.Services.Exceptions.UsuarioInvalidoException novoUsuarioInvalidoException)
            {
                throw new Exceptions.UsuarioInvalidoException(novoUsuarioInvalidoException.Message);
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("RecuperaAlunoTurma: erro:" + e.Message);
                throw new Exceptions.AlunoServiceErrorException(e.Message);
            }
        }

        public async Task<string> RegistrarSolictacaoDeRetificacaoDaFalta(string token, string seqAula, string desJustRetificaFalta)
        {
            try
            {
                // Unlike the lookups, this request goes out as a POST through PostAsyncEncrypt,
                // with the justification text inside the JSON body.
                var parametros = new { SeqAula = seqAula, DesJustRetificaFalta = desJustRetificaFalta };
                var dadosSerializados = JsonConvert.SerializeObject(parametros);

                var response = await PostAsyncEncrypt(token, "https://webapi.example/ValsaZo.WebApi/v4/aluno/RegistrarRetificacaoDaFalta", dadosSerializados);
                var result = await response.Content.ReadAsStringAsync();

                if(result != null)
                {
                    var resultado = JsonConvert.DeserializeObject<ResultadoServico<string>>(result);
                    if (resultado != null && !resultado.Resultado.Sucesso)
                    {
                        // A UsuarioInvalidoException built here escapes through the first catch;
                        // any other exception lands in the general catch and its message becomes
                        // the return value.
                        throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                    }
                    return await Task.FromResult(resultado?.Valor);
                }
                
                return null;
            }
            catch (SELLEZO.ValsaZo.Aluno.Services.Exceptions.UsuarioInvalidoException novoUsuarioInvalidoException)
            {
                throw new Exceptions.UsuarioInvalidoException(novoUsuarioInvalidoException.Message);
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("RegistrarSolictacaoDeRetificacaoDaFalta: erro:" + e.Message);
                // Errors other than UsuarioInvalidoException come back as the method's string
                // result instead of being thrown.
                return e.Message;
            }
        }

        public async Task<string> RecuperarUrlAvaliacaCPA(string token, string codigoPessoa)
        {
            try
            {
                // Serializing a bare string adds JSON quotes, so a codigoPessoa of 123 is sent as
                // the five characters "123", quotes included.
                var dadosSerializados = JsonConvert.SerializeObject(codigoPessoa);

                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/aluno/UrlAvaliacaoCPA/{0}", dadosSerializados);

                // This reply is read as a plain JSON string, not a ResultadoServico envelope, so
                // no Sucesso flag is checked.
                var valor = JsonConvert.DeserializeObject<string>(await response.Content.ReadAsStringAsync());

                return await Task.FromResult(valor);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("RecuperaDisciplinas: erro:" + ex.Message);
                // Any exception is tracked and then turned into an empty string, so callers never
                // see an exception from this method.
                return string.Empty;
            }
        }

        public async Task<IEnumerable<DTO.Graduacao.FaltaDTO>> RecuperarFaltas(string token, string codigoAluno, string codDisciplina)
        {
            try
            {
                
                // The anonymous members take their names from the parameters, giving the JSON keys
                // codigoAluno and codDisciplina in that spelling.
                var parametros = new { codigoAluno, codDisciplina };
                var dadosSerializados = JsonConvert.SerializeObject(parametros);

                var response = await GetAsync(token, "https://webapi.example/ValsaZo.WebApi/v4/aluno/BuscarFaltas/{0}", dadosSerializados);

                var result = await response.Content.ReadAsStringAsync();

                if(result != null)
                {
                    var resultado = JsonConvert.DeserializeObject<ResultadoServico<List<DTO.Graduacao.FaltaDTO>>>(result);
                    if (!resultado.Resultado.Sucesso)
                        throw new Exceptions.AlunoServiceErrorException(resultado.Resultado.Mensagem.ToString());

                    return await Task.FromResult(resultado?.Valor);
                }
                
                return null;
            }
            catch (SELLEZO.ValsaZo.Aluno.Services.Exceptions.UsuarioInvalidoException novoUsuarioInvalidoException)
            {
                throw new Exceptions.UsuarioInvalidoException(novoUsuarioInvalidoException.Message);
            }
            catch (Exception e)
            {
                Analytics.TrackApplicationException("RecuperaAlunoTurma: erro:" + e.Message);
                throw new Exceptions.AlunoServiceErrorException(e.Message);
            }
        }
    }
}
