using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Model.Interfaces;
using SELLEZO.Framework.Mobile.Model.Logging;
using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using SELLEZO.Framework.Mobile.Service.Interface;
using SELLEZO.Framework.Mobile.Service.Services.Base;
using SELLEZO.Framework.Mobile.Service.SELLEZOBaseExceptions;
using SELLEZO.Framework.Security.Portable;
using Newtonsoft.Json;

namespace SELLEZO.Framework.Mobile.Service.SAS
{
    /// <summary>
    /// Class responsable for calling the SAS method
    /// </summary>
    public class SELLEZOAuthenticationServiceSAS : SELLEZOServiceBase, ISMCAuthenticationServiceSAS
    {
        /// <summary>
        /// Keeps its own logger, because the base constructor is called without one.
        /// </summary>
        private ISMCLogger _logger;

        /// <summary>
        /// Default constructor for SELLEZOAuthenticationServiceSAS class.
        /// </summary>
        /// <param name="logger">Pass a Default Logger</param>
        public SELLEZOAuthenticationServiceSAS(ISMCLogger logger) : base(string.Empty)
        {
            _logger = logger;
        }

        /// <summary>
        /// Main procedure that handles taking the query string token and posting back to the server the Login model.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<string> SASLoginProcedure(ISMCSASAuthenticationModel model)
        {
            return await ValidateCurrentToken(model);
        }

        /// <summary>
        /// Method responsable for validating if the current token needs to be renewed
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<string> ValidateCurrentToken(ISMCSASAuthenticationModel model)
        {
            // A token that passes ValidateToken is returned as it is; otherwise a new token is
            // requested from the server.
            if (!SELLEZOSecTokenHelper.ValidateToken(model.Token))
                return await PostAsync(model);

            return model.Token;   
        }

        /// <summary>
        /// Method that posts the SAS token to the server.
        /// This token is only used for security login.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private async Task<string> PostAsync(ISMCSASAuthenticationModel model)
        {
            string newToken = string.Empty;
            // The token is built from the credentials and the current UTC time, with tenant "0"
            // and isolated login "1" passed as fixed values.
            newToken = SELLEZOSecTokenHelper.GenerateTokenV2(login: model.UserName,password: model.Password,
                                                        siglaAplicacao: model.Application,
                                                        data: DateTime.UtcNow,
                                                        tipoLogin: model.TipoLogin,
                                                        seq: "0",
                                                        identificao: "1",
                                                        ip: "",
                                                        tipoPessoa: string.IsNullOrEmpty(model.TipoPessoa) ? string.Empty: model.TipoPessoa);
            try
            {
                string externalServiceBody = string.Empty;

                using (var client = new HttpClient(new ModernHttpClient.NativeMessageHandler()))
                {
                    // A relative path: with a BaseAddress lacking a trailing slash, its last
                    // segment is replaced.
                    string externalService = "sas.login4/usuario/autenticarmobile";
                    // UrlHost must be absolute; a relative or null value makes the Uri constructor
                    // throw outside the try block.
                    client.BaseAddress = new Uri(model.UrlHost);

                    // create the Body of the request.
                    var bodyRequest = new FormUrlEncodedContent(new KeyValuePair<string, string>[] {
                        new KeyValuePair<string, string>("tokenEncrypt", newToken)
                    });

                    //Executes the Asynchronous Request
                    var response = await client.PostAsync(externalService, bodyRequest);
                    // An error status counts as a refusal, like the empty body the server sends for one.
                    externalServiceBody = response.IsSuccessStatusCode ? await response.Content.ReadAsStringAsync() : string.Empty;
                }

                return externalServiceBody;
            }
            catch (HttpRequestException ex)
            {
                // The base message is replaced, because Message is overridden with the resource
                // text.
                throw new SELLEZOServiceException(ex.Message, null);
            }
            catch (SELLEZOBaseException)
            {
                throw;
            }
        }
    }
}
