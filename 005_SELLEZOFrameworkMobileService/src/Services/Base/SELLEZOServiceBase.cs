using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Model.Interfaces;
using SELLEZO.Framework.Mobile.Model.Logging;
using SELLEZO.Framework.Mobile.Service.Services.Base.Interface;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace SELLEZO.Framework.Mobile.Service.Services.Base
{
    /// <summary>
    /// Class that handles all generic methods from a Rest Service.
    /// Params:
    /// - TServiceModel: Type of the Service Model used to exchange with the REST.
    /// </summary>
    public class SELLEZOServiceBase<TServiceModel> : ISMCServiceBase<TServiceModel> where TServiceModel : class
    {
        #region [ Properties ]

        /// <summary>
        /// The private instance of the Logger
        /// </summary>
        private ISMCLogger _logger;

        /// <summary>
        /// The Base Uri for this service.
        /// </summary>
        public virtual string BaseUri { get; private set; }

        /// <summary>
        /// The Route for all generic methods. 
        /// In this case it should just end with a trailing slash.
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// The Route for Get By Id methods.
        /// In this case it should end with a trailing slash and a query string for the Id.
        /// </summary>
        public string Route { get; set; }

        /// <summary>
        /// The Content Type used on the requests.
        /// </summary>
        public virtual string ContentType { get; set; }

        /// <summary>
        /// Getter of the HttpClient to use on Request methods
        /// </summary>
        public virtual HttpClient Client
        {
            // Each read of Client builds a new HttpClient with its own native handler, and none of
            // them is disposed.
            get { return new HttpClient(new ModernHttpClient.NativeMessageHandler()); }
        }

        #endregion [ Properties ]

        #region [ Constructors ]

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="baseUri">The Base Uri for this service</param>
        /// <param name="logger">The private instance of the Logger</param>
        public SELLEZOServiceBase(string baseUri, ISMCLogger logger = null)
        {
            // The constructor fills Uri, not BaseUri; BaseUri stays null until a token is applied.
            Uri = baseUri;
            _logger = logger;
            // Default content type for Post and Update; a derived class may replace it.
            ContentType = "application/json";
        }

        /// <summary>
        /// Constructor which accepts a Token.
        /// </summary>
        /// <param name="baseUri">The Base Uri for this service</param>
        /// <param name="parameters">The SAS security to establish network connection</param>
        /// <param name="logger">The private instance of the Logger</param>
        public SELLEZOServiceBase(string baseUri, ISMCSASAuthenticationModel parameters, ISMCLogger logger = null) : this(baseUri, logger)
        {
            // BaseUri becomes Uri plus the token query, so GetAsync() and GetAllAsync() without
            // parameters need this constructor.
            BaseUri = ApplyToken(parameters);
        }

        /// <summary>
        /// Method responsable for appending the Token with a read-only URL.
        /// </summary>
        /// <param name="parameters">The parameters responsable for handling the asynchronous call.</param>
        /// <returns></returns>
        public virtual string ApplyToken(ISMCSASAuthenticationModel parameters)
        {
            if (Uri.Contains("?"))
                return Uri + "&" + parameters.TokenParameter + parameters.Token;
            else
                return Uri + "?" + parameters.TokenParameter + parameters.Token;
        }

        #endregion [ Constructors ]

        #region [ SELLEZORest Methods ]

        /// <summary>
        /// Method responsable for returning a object with an Asynchronous call based on the parameter.
        /// </summary>
        /// <param name="parameters">The parameters responsable for handling the asynchronous call.</param>
        /// <returns></returns>
        public virtual async Task<TServiceModel> GetAsync(ISMCSASAuthenticationModel parameters)
        {
            try
            {
                //Appends the parameters with the Host URL.
                BaseUri = ApplyToken(parameters);

                //Executes the Asynchronous Request GetAsync with the Route = http://baseaddress/route/id
                string routedUri = Path.Combine(Uri, Route);
                routedUri += (routedUri.Contains("?") ? "&" : "?") + parameters.TokenParameter + parameters.Token;
                return JsonConvert.DeserializeObject<TServiceModel>(await Client.GetStringAsync(routedUri));
            }
            catch (HttpRequestException ex)
            {
                // Only HttpRequestException is translated here; JSON errors propagate as they are.
                throw new SELLEZOBaseExceptions.SELLEZOServiceException(ex.Message);
            }
        }

        /// <summary>
        /// Method responsable for returning all objects with an Asynchronous call based on the parameter.
        /// </summary>
        /// <param name="parameters">The parameters responsable for handling the asynchronous call.</param>
        /// <returns></returns>
        public virtual async Task<IList<TServiceModel>> GetAllAsync(ISMCSASAuthenticationModel parameters)
        {
            try
            {
                //Appends the parameters with the Host URL.
                BaseUri = ApplyToken(parameters);

                //Executes the Asynchronous Request GetAsync with the Route = http://baseaddress/route/
                return JsonConvert.DeserializeObject<IList<TServiceModel>>(await Client.GetStringAsync(Path.Combine(BaseUri)));;
            }
            catch (HttpRequestException ex)
            {
                throw new SELLEZOBaseExceptions.SELLEZOServiceException(ex.Message);
            }
        }

        /// <summary>
        /// Method responsable for returning an object with an Asynchronous call.
        /// </summary>
        /// <returns></returns>
        public virtual async Task<TServiceModel> GetAsync()
        {
            try
            {
                //Executes the Asynchronous Request GetAsync with the Route = http://baseaddress/route/id
                return JsonConvert.DeserializeObject<TServiceModel>(await Client.GetStringAsync(Path.Combine(BaseUri, Route)));
            }
            catch (HttpRequestException ex)
            {
                throw new SELLEZOBaseExceptions.SELLEZOServiceException(ex.Message);
            }
        }

        /// <summary>
        /// Method responsable for returning all objects with an Asynchronous call.
        /// </summary>
        /// <returns></returns>
        public virtual async Task<IList<TServiceModel>> GetAllAsync()
        {
            try
            {
                //Executes the Asynchronous Request GetAsync with the Route = http://baseaddress/route/
                return JsonConvert.DeserializeObject<IList<TServiceModel>>(await Client.GetStringAsync(Path.Combine(BaseUri)));
            }
            catch (HttpRequestException ex)
            {
                throw new SELLEZOBaseExceptions.SELLEZOServiceException(ex.Message);
            }
        }

        /// <summary>
        /// Method responsable for posting an object.
        /// </summary>
        /// <param name="serviceModel">Object to be posted</param>
        /// <returns></returns>
        public virtual async Task<TServiceModel> PostAsync(TServiceModel serviceModel)
        {
            try
            {
                string serializedModel = JsonConvert.SerializeObject(serviceModel);
                // Posts to Uri without the token; a failure status throws before the body is
                // deserialized.
                var response = await Client.PostAsync(Uri, new StringContent(serializedModel, Encoding.UTF8, ContentType));
                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<TServiceModel>(await response.Content.ReadAsStringAsync());
            }
            catch (Model.SELLEZOBaseExceptions.SELLEZOBaseException ex)
            {
                // Only SELLEZOBaseException is caught; _logger is null when no logger was passed
                // to the constructor.
                _logger.Error(ex.Message);
                return default(TServiceModel);
            }
        }

        /// <summary>
        /// Method responsable for deleting an object.
        /// </summary>
        /// <param name="id">Unique Identifier of the object</param>
        /// <returns></returns>
        public virtual async Task DeleteAsync(object id)
        {
            // Builds Uri plus the id with Path.Combine, which inserts a separator only if Uri
            // lacks a trailing slash.
            await Client.DeleteAsync(Path.Combine(Uri, id.ToString()));
        }

        /// <summary>
        /// Method responsable for updating an object.
        /// </summary>
        /// <param name="serviceModel">Object to be updated</param>
        /// <returns></returns>
        public virtual async Task<TServiceModel> UpdateAsync(TServiceModel serviceModel)
        {
            string serializedModel = JsonConvert.SerializeObject(serviceModel);
            // PUT goes to Uri itself with no id in the path; a failure status throws before the
            // body is deserialized.
            var response = await Client.PutAsync(Uri, new StringContent(serializedModel, Encoding.UTF8, ContentType));
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<TServiceModel>(await response.Content.ReadAsStringAsync());
        }

        #endregion [ SELLEZORest Methods ]
    }

    /// <summary>
    /// Class used to meet SELLEZORest requirements with an Option type of body (response).
    /// </summary>
    public class SELLEZOServiceBase : SELLEZOServiceBase<string>
    {
        /// <summary>
        /// The string-typed base used by the authentication service; it has no logger or token.
        /// </summary>
        public SELLEZOServiceBase(string baseUri) : base(baseUri) { }
    }
}
