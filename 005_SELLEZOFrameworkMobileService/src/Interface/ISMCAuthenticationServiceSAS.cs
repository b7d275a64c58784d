using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Model.Interfaces;

namespace SELLEZO.Framework.Mobile.Service.Interface
{
    /// <summary>
    /// Class that handles all methods concerning SAS to get the login token.
    /// </summary>
    public interface ISMCAuthenticationServiceSAS
    {

        /// <summary>
        /// Main procedure that handles taking the query string token and posting back to the server to register the token on SELLEZO.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        Task<string> SASLoginProcedure(ISMCSASAuthenticationModel model);

        /// <summary>
        /// Method responsable for validating if the current token needs to be renewed
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        Task<string> ValidateCurrentToken(ISMCSASAuthenticationModel model);
    }
}
