/*
 * Wraps the student financial endpoints of the web API. Each public method builds a request URL,
 * calls the inherited GetAsync or PostAsync with the caller's token, and parses the body into a
 * ResultadoServico envelope. The envelope's Resultado.Sucesso flag is checked before Valor is
 * used. A failed envelope becomes an exception from ExceptionHelper.Create inside the try block,
 * so it passes through the same two catches as network or parsing errors. Those catches keep
 * UsuarioInvalidoException as its own type and turn everything else into a plain Exception
 * carrying ServiceMessages.ErrorCarregarDadosFinanceiro. The card parcel, negotiation and payment
 * methods exchange strings that pass through DecryptyForURL or EncryptForURL.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System;
using System.Collections.Generic;
using SELLEZO.ValsaZo.Aluno.Services.Resources;
using System.Net.Http;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;

namespace SELLEZO.ValsaZo.Aluno.Services
{
    /// <summary>
    /// Serviço responsável pelos dados financeiros do aluno
    /// </summary>
    public class DadosFinanceirosService : BaseServices, IDadosFinanceirosService
    {
        #region Interface

        #region Declarações

        /// <summary>
        /// Set once by the constructor from the injected ISMCConnectivity instance and kept for the
        /// lifetime of the service.
        /// </summary>
        private ISMCConnectivity _connectivity;
        
        #endregion

        #region Constructor

        /// <summary>
        /// Construtor padrão da classe
        /// </summary>
        public DadosFinanceirosService(ISMCConnectivity connectivity)
        {
            _connectivity = connectivity;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Recupera os dados financeiros do aluno
        /// </summary>
        /// <returns></returns>
        public async Task<IEnumerable<ParcelaFinanceiro>> RecuperaDadosFinanceiros(string token)
        {
            // Every exception raised in this block reaches the catches below, including the one
            // thrown for an unsuccessful envelope; only UsuarioInvalidoException keeps its type.
            try
            {
                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/BuscarDadosFinanceiros";

                #region WEBAPI

                // An empty string is passed as the parameter, and this URL has no {0} placeholder.
                var response = await GetAsync(token, urlService, string.Empty);

                #endregion

                // The body is read as text and parsed into the envelope. If it parses to null (for
                // example an empty body), the success check is skipped and the method returns null
                // instead of a list.
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<List<ParcelaFinanceiro>>>(await response.Content.ReadAsStringAsync());

                // An error is raised only when the envelope exists and reports Sucesso false;
                // Mensagem is turned into text with ToString for the message.
                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    // If ExceptionHelper.Create yields a UsuarioInvalidoException, it keeps its
                    // type through the first catch. Any other type lands in the general catch, and
                    // its message is replaced by the generic one.
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                // Awaiting Task.FromResult simply hands back Valor, which is null when the
                // envelope itself was null.
                return await Task.FromResult(resultado?.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                // A new UsuarioInvalidoException is created with the same message, so callers can
                // still catch an invalid user separately from other failures; no inner exception
                // is attached.
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                // The original error text goes only to the debug output and Analytics; the caller
                // receives just the ServiceMessages text.
                System.Diagnostics.Debug.WriteLine("RecuperaDadosFinanceiros: erro:" + ex.Message);
                Analytics.TrackApplicationException("RecuperaDadosFinanceiros: erro:" + ex.Message);
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }

        /// <summary>
        /// Fetches open parcels as EmitirBoletoAbertoDTO items with the same GET, envelope check
        /// and error mapping as RecuperaDadosFinanceiros.
        /// </summary>
        public async Task<IEnumerable<EmitirBoletoAbertoDTO>> BuscarParcelasPagamento(string token)
        {
            try
            {
                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/BuscarParcelasEmAbertoAluno";
                var response = await GetAsync(token, urlService, string.Empty);
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<List<EmitirBoletoAbertoDTO>>>(await response.Content.ReadAsStringAsync());

                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                return await Task.FromResult(resultado?.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                // These log entries use the RecuperaDadosFinanceiros label, so their text prefix
                // matches the one written by that method.
                System.Diagnostics.Debug.WriteLine("RecuperaDadosFinanceiros: erro:" + ex.Message);
                Analytics.TrackApplicationException("RecuperaDadosFinanceiros: erro:" + ex.Message);
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }

        /// <summary>
        /// Same flow on a separate WebApi path. The third argument to GetAsync is an anonymous
        /// object holding seqPessoaAtuacao, not a JSON string, while the URL carries a {0}
        /// placeholder.
        /// </summary>
        public async Task<IEnumerable<EmitirBoletoAbertoDTO>> BuscarParcelasPagamentoStrictoSenso(string token , string seqPessoaAtuacao)
        {
            try
            {
                var urlService = "https://web.campus.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu/BuscarDadosFinanceirosStrictoSensu/{0}";
                var response = await GetAsync(token, urlService, new { seqPessoaAtuacao = seqPessoaAtuacao });
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<List<EmitirBoletoAbertoDTO>>>(await response.Content.ReadAsStringAsync());

                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                return await Task.FromResult(resultado?.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("RecuperaDadosFinanceiros: erro:" + ex.Message);
                Analytics.TrackApplicationException("RecuperaDadosFinanceiros: erro:" + ex.Message);
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }

        /// <summary>
        /// Posts a JSON body and returns one DetalheBoletoDTO instead of a list; a null envelope
        /// also yields null here.
        /// </summary>
        public async Task<DetalheBoletoDTO> BuscarDetalheBoleto(string token, long seqTitulo, long seqServico, string NomeCurso, string UserNameAluno)
        {
            try
            {
                // Example: seqTitulo 10, seqServico 3, NomeCurso "Direito" and UserNameAluno
                // "aluno1" serialize to
                // {"seqTitulo":10,"seqServico":3,"onlineShapping":"aluno1","NomeCurso":"Direito"}.
                // The user name travels under the key onlineShapping, so renaming that key changes
                // the body sent.
                var parameter = JsonConvert.SerializeObject(new { seqTitulo = seqTitulo, seqServico = seqServico, onlineShapping = UserNameAluno, NomeCurso = NomeCurso});

                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/RecuperarBoleto";

                var response = await PostAsync(token, urlService, parameter);
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<DetalheBoletoDTO>>(await response.Content.ReadAsStringAsync());

                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                return await Task.FromResult(resultado?.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("RecuperaDadosFinanceiros: erro:" + ex.Message);
                Analytics.TrackApplicationException("RecuperaDadosFinanceiros: erro:" + ex.Message);
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }

        /// <summary>
        /// Returns AlunosTermosConcessaoBolsaDTO items through the same GET and envelope check. It
        /// logs under its own label but reports the same generic financial error message.
        /// </summary>
        public async Task<IEnumerable<AlunosTermosConcessaoBolsaDTO>> BuscarTermoConcessaoBolsa(string token)
        {
            try
            {
                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/BuscarTermoConcessaoBolsa";
                var response = await GetAsync(token, urlService, string.Empty);
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<List<AlunosTermosConcessaoBolsaDTO>>>(await response.Content.ReadAsStringAsync());

                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                return await Task.FromResult(resultado?.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("BuscarTermoConcessaoBolsa: erro:" + ex.Message);
                Analytics.TrackApplicationException("BuscarTermoConcessaoBolsa: erro:" + ex.Message);
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }
        
        public async Task<string> RecuperarUrlAdesaoDeBolsa(string token, string tipoTermo, string setTermo)
        {
            try
            {
                // The two arguments are sent as a JSON array in this order. For example, tipoTermo
                // "A" and setTermo "B" become ["A","B"], and a null argument becomes null inside
                // the array.
                var parameter = Newtonsoft.Json.JsonConvert.SerializeObject(new string[] { tipoTermo, setTermo });
                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/urlAplicativo/RecuperarUrlAdesaoDeBolsa/{0}";
                var response = await GetAsync(token, urlService, parameter);
                // Valor is a plain string here and is returned unchanged after the success check.
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<string>>(await response.Content.ReadAsStringAsync());

                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                return await Task.FromResult(resultado?.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                // Failures are logged under the BuscarTermoConcessaoBolsa label and reported with
                // the generic financial message.
                System.Diagnostics.Debug.WriteLine("BuscarTermoConcessaoBolsa: erro:" + ex.Message);
                Analytics.TrackApplicationException("BuscarTermoConcessaoBolsa: erro:" + ex.Message);
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }

        public async Task<IEnumerable<ParcelaNegociacaoDTO>> BuscarParcelasPagamentoCartao(string token)
        {
            try
            {
                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/BuscarParcelasPagamentoCartao";
                var response = await GetAsync(token, urlService, string.Empty);
                // The envelope's Valor is a string, not the parcel list. The list exists only
                // after that string goes through DecryptyForURL.
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<String>>(await response.Content.ReadAsStringAsync());

                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                // The decrypted text is parsed as a JSON array of ParcelaNegociacaoDTO. If
                // decryption or parsing throws, the general catch reports the generic financial
                // error.
                var resultadoDescriptografado = JsonConvert.DeserializeObject<List<ParcelaNegociacaoDTO>>(SELLEZOSecTokenHelper.DecryptyForURL(resultado?.Valor));

                return await Task.FromResult(resultadoDescriptografado);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("BuscarParcelasPagamentoCartao: erro:" + ex.Message);
                Analytics.TrackApplicationException("BuscarParcelasPagamentoCartao: erro:" + ex.Message);
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }

        public async Task<bool> SalvarParcelasNegociacao(string token, IList<ParcelaNegociacaoDTO> parcelasDTO)
        {
            try
            {
                // The whole parcel list is serialized to JSON and that text is handed to
                // EncryptForURL, so the request is built from the single string it returns.
                var parametrosCriptografados = SELLEZOSecTokenHelper.EncryptForURL(Newtonsoft.Json.JsonConvert.SerializeObject(parcelasDTO));

                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/SalvarParcelasNegociacao";
                // The returned string is serialized again, which makes the POST body a quoted JSON
                // string literal. For example, a result of abc is sent as "abc", quotes included.
                var response = await PostAsync(token, urlService, Newtonsoft.Json.JsonConvert.SerializeObject(parametrosCriptografados));
                // Valor holds the boolean outcome reported in the envelope.
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<bool>>(await response.Content.ReadAsStringAsync());

                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                // Valor is read without a null check. A body that parses to null throws here and
                // leaves through the general catch with the generic message.
                return await Task.FromResult(resultado.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("SalvarParcelasNegociacao: erro:" + ex.Message);
                Analytics.TrackApplicationException("SalvarParcelasNegociacao: erro:" + ex.Message);
                // Failures while saving also surface as ErrorCarregarDadosFinanceiro, the same
                // text the read methods use.
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }

        /// <summary>
        /// Calls the endpoint with GET and no parameter, then decrypts the envelope's Valor string
        /// and returns it as text without parsing it as JSON.
        /// </summary>
        public async Task<string> EfetivarPagamento(string token)
        {
            try
            {
                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/EfetivarPagamento";
                var response = await GetAsync(token, urlService, string.Empty);
                var resultado = JsonConvert.DeserializeObject<ResultadoServico<String>>(await response.Content.ReadAsStringAsync());

                if (resultado != null && !resultado.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(resultado.Resultado.Mensagem.ToString());
                }

                // The decrypted text itself is the result. A null envelope throws on this
                // dereference and ends in the generic error.
                return  SELLEZOSecTokenHelper.DecryptyForURL(resultado.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("EfetivarPagamento: erro:" + ex.Message);
                Analytics.TrackApplicationException("EfetivarPagamento: erro:" + ex.Message);
                throw new Exception(ServiceMessages.ErrorCarregarDadosFinanceiro);
            }
        }
        #endregion

        #endregion
    }
}
