/*
 * Loads the student's disciplines and the URL of a teaching plan from the web API through the
 * inherited GetAsync, passing the caller's token on each call. Discipline data arrives in a
 * ResultadoServico envelope whose success flag is checked. The plan URL is read straight from the
 * body as a JSON string. Errors other than UsuarioInvalidoException are logged to the debug output
 * and Analytics, then rethrown as the same exception object, so callers see the original type and
 * message.
 */
using System;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Collections.Generic;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.Resources;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Base;
using SELLEZO.Framework.Mobile.Core;

namespace SELLEZO.ValsaZo.Aluno.Services
{
    public class DisciplinaService : BaseServices, IDisciplinaService
    {
        #region Interface
        #region Declarações
        private ISMCConnectivity _connectivity;
        #endregion

        #region Constructor
        /// <summary>
        /// Construtor padrão da classe
        /// </summary>
        public DisciplinaService(ISMCConnectivity connectivity)
        {
            _connectivity = connectivity;
        }
        #endregion Constructor

        #region Métodos
        #region RecuperaDisciplinas.

        /// <summary>
        /// Método de Listar as disciplinas
        /// </summary>
        /// <returns></returns>
        public async Task<IList<DTO.Disciplina>> RecuperaDisciplinas(string token)
        {
            try
            {
                #region WEBAPI

                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/BuscarDisciplinas";

                var response = await GetAsync(token, urlService, string.Empty);

                #endregion

                var disciplinas = JsonConvert.DeserializeObject<ResultadoServico<List<Disciplina>>>(await response.Content.ReadAsStringAsync());

                // A false Sucesso becomes the exception from ExceptionHelper.Create. It reaches
                // the caller unchanged unless it is a UsuarioInvalidoException, which is recreated
                // with the same message.
                if (!disciplinas.Resultado.Sucesso)
                {
                    throw ExceptionHelper.Create(disciplinas.Resultado.Mensagem.ToString());
                }

                return await Task.FromResult(disciplinas?.Valor);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("RecuperaDisciplinas: erro:" + ex.Message);
                Analytics.TrackApplicationException("RecuperaDisciplinas: erro:" + ex.Message);
                throw ex;
            }
        }

        public async Task<string> RecuperarUrlPlanoEnsino(string token, string seqPlano)
        {
            try
            {
                // Serializing a string wraps it in JSON quotes: seqPlano 42 is passed as "42" with
                // the quotes, and null as the text null.
                var parameter = JsonConvert.SerializeObject(seqPlano);
                var urlService = "https://web.campus.example/ValsaZo.WebApi/v4/aluno/UrlPlanoEnsino/{0}";
                var response = await GetAsync(token, urlService, parameter);
                // There is no envelope or success check here; the body must itself be a JSON
                // string, which becomes the returned URL.
                var resultado = JsonConvert.DeserializeObject<string>(await response.Content.ReadAsStringAsync());
                
                return await Task.FromResult(resultado);
            }
            catch (UsuarioInvalidoException ex)
            {
                throw new UsuarioInvalidoException(ex.Message);
            }
            catch (Exception ex)
            {
                // Errors here are logged under the RecuperaDisciplinas label as well.
                System.Diagnostics.Debug.WriteLine("RecuperaDisciplinas: erro:" + ex.Message);
                Analytics.TrackApplicationException("RecuperaDisciplinas: erro:" + ex.Message);
                throw ex;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
