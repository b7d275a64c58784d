/*
 * Fetches message groups, message summaries and single messages by POSTing JSON bodies to the
 * student web API. Each response is deserialized into a shared JsonRootObject. The method then
 * reads its endpoint's result property and returns its Valor, or null when that property is
 * absent. Resultado.Sucesso is not consulted here. Invalid-user exceptions are passed on unlogged;
 * any other exception is logged and rethrown as a plain Exception carrying only the message.
 */
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Aluno.Services.Base;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.Framework.Mobile.Core;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Net.Http;

namespace SELLEZO.ValsaZo.Aluno.Services.Services
{
    public class MensagensService : BaseServices, IMensagensService
    {
        private ISMCConnectivity _connectivity;

        #region Construtor

        public MensagensService(ISMCConnectivity connectivity)
        {
            // The connectivity dependency is supplied by the caller and stored for the instance.
            _connectivity = connectivity;
        }

        #endregion Construtor

        #region IMensagensService

        /// <summary>
        /// Recupera a lista de grupos de mensagens
        /// </summary>
        public async Task<IList<GrupoMensagens>> RecuperaGruposMensagens(string token)
        {
            try
            {
                // This endpoint receives the token under the property name "value", not "Token" as
                // in the other two calls.
                var parameter = new { value = token };
                // Posts, reads the body, deserializes it and picks BuscarGruposMensagensResult in
                // one expression. A failure at any step goes to the catch blocks below.
                return await Task.FromResult(JsonConvert.DeserializeObject<SELLEZO.ValsaZo.Aluno.Services.DTO.Base.JsonRootObject>((await (await PostAsync("https://servicos.example/Mobile.WebApi/v4/aluno/BuscarGruposMensagens", JsonConvert.SerializeObject(parameter))).Content.ReadAsStringAsync()).ToString()).BuscarGruposMensagensResult?.Valor);
            }
            catch (UsuarioInvalidoException usuarioEx)
            {
                throw new UsuarioInvalidoException(usuarioEx.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("RecuperaGruposMensagens: erro:" + ex.Message);
                // Rethrowing as Exception drops the original type and stack trace, so callers can
                // only tell an invalid user apart from everything else.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Recupera mensagensResumo
        /// </summary>
        public async Task<IList<MensagemResumo>> RecuperaMensagemResumo(string token, long codGrupo, long codIntegracaoAluno)
        {
            try
            {
                // The group code and the student's integration code select which summaries are
                // returned.
                var parameter = new { Token = token, CodigoGrupoMensagem = codGrupo, CodigoIntegracaoUsuario = codIntegracaoAluno };
                // Reads BuscarMensagensResult from the root object, so a different shape in the
                // response gives null.
                return await Task.FromResult(JsonConvert.DeserializeObject<SELLEZO.ValsaZo.Aluno.Services.DTO.Base.JsonRootObject>((await (await PostAsync("https://servicos.example/Mobile.WebApi/v4/aluno/BuscarMensagens", JsonConvert.SerializeObject(parameter))).Content.ReadAsStringAsync()).ToString()).BuscarMensagensResult?.Valor);
            }
            catch (UsuarioInvalidoException usuarioEx)
            {
                throw new UsuarioInvalidoException(usuarioEx.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("RecuperaMensagemResumo: erro:" + ex.Message);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Recupera message
        /// </summary>
        public async Task<Mensagem> RecuperaMensagem(string token, long codMensagem)
        {
            try
            {
                // One message is selected by its code.
                var parameter = new { Token = token, CodigoMensagem = codMensagem };
                // Reads BuscarMensagemResult and returns its Valor as the message, or null.
                return await Task.FromResult(JsonConvert.DeserializeObject<SELLEZO.ValsaZo.Aluno.Services.DTO.Base.JsonRootObject>((await (await PostAsync("https://servicos.example/Mobile.WebApi/v4/aluno/BuscarMensagem", JsonConvert.SerializeObject(parameter))).Content.ReadAsStringAsync()).ToString()).BuscarMensagemResult?.Valor);
            }
            catch (UsuarioInvalidoException usuarioEx)
            {
                throw new UsuarioInvalidoException(usuarioEx.Message);
            }
            catch (Exception ex)
            {
                Analytics.TrackApplicationException("RecuperaMensagem: erro:" + ex.Message);
                throw new Exception(ex.Message);
            }
        }

        #endregion IMensagensService
    }
}
