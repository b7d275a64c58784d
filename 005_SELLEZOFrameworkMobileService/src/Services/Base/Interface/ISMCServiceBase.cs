using SELLEZO.Framework.Mobile.Model.Interfaces;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace SELLEZO.Framework.Mobile.Service.Services.Base.Interface
{
    /// <summary>
    /// Class responsable for handling all generic methods of a Service.
    /// Params:
    /// - TServiceModel = the Type of the Service Model (the type used in the Rest).
    /// </summary>
    /// <typeparam name="TServiceModel"></typeparam>
    public interface ISMCServiceBase<TServiceModel> where TServiceModel : class
    {
        /// <summary>
        /// String that handles the Uri of the service.
        /// </summary>
        string Uri { get; }

        /// <summary>
        /// The route for the Get methods concerning one object by id.
        /// </summary>
        string Route { get; set; }

        /// <summary>
        /// HttpClient that handles the Rest services exchanging.
        /// </summary>
        HttpClient Client { get; }

        /// <summary>
        /// Applies the Token on the Uri;
        /// </summary>
        /// <param name="parameters">Security parameter</param>
        /// <returns></returns>
        string ApplyToken(ISMCSASAuthenticationModel parameters);

        /// <summary>
        /// Gets all objects with an Asynchronous call.
        /// </summary>
        /// <returns></returns>
        Task<IList<TServiceModel>> GetAllAsync();

        /// <summary>
        /// Gets by id with an Asynchronous call.
        /// </summary>
        /// <returns></returns>
        Task<TServiceModel> GetAsync();

        /// <summary>
        /// Gets all objects with an Asynchronous call.
        /// </summary>
        /// <param name="parameters">Security parameter</param>
        /// <returns></returns>
        Task<IList<TServiceModel>> GetAllAsync(ISMCSASAuthenticationModel parameters);

        /// <summary>
        /// Gets by Id with an Asynchronous call.
        /// </summary>
        /// <param name="parameters">Security parameter</param>
        /// <returns></returns>
        Task<TServiceModel> GetAsync(ISMCSASAuthenticationModel parameters);

        /// <summary>
        /// Posts an object.
        /// </summary>
        /// <param name="serviceModel">The service model to be posted</param>
        /// <returns></returns>
        Task<TServiceModel> PostAsync(TServiceModel serviceModel);

        /// <summary>
        /// Updates an object.
        /// </summary>
        /// <param name="serviceModel">The service model to be updated</param>
        /// <returns></returns>
        Task<TServiceModel> UpdateAsync(TServiceModel serviceModel);

        /// <summary>
        /// Deletes an Object given an Id.
        /// </summary>
        /// <param name="id">Unique Identifier</param>
        /// <returns></returns>
        Task DeleteAsync(object id);
    }
}
