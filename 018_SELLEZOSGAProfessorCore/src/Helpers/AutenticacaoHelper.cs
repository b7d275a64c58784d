/*
 * Logs a professor in through the framework's authentication service: it resolves the service and
 * a request model from the container, fills the model with fixed application values, the decrypted
 * credentials and the current token, and returns the token the service gives back.
 */
using SELLEZO.Framework.Mobile.IoC;
using System;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public class AutenticacaoHelper
    {
        public static async Task<string> AutenticaUsuario(string tokenparam, string userName, string password)
        {
            var serviceAuthenticationSAS = SELLEZOIocContainer.Current.Create<SELLEZO.Framework.Mobile.Service.Interface.ISMCAuthenticationServiceSAS>();
            var model = SELLEZOIocContainer.Current.Create<SELLEZO.Framework.Mobile.Model.Interfaces.ISMCSASAuthenticationModel>();
            model.Application = "SGAPROFESSOR";
            // Credentials arrive encrypted and are decrypted here, so callers pass the stored
            // form.
            model.UserName = Framework.Security.Portable.SMCPCLCryto.DecryptForURL(userName);
            model.Password = Framework.Security.Portable.SMCPCLCryto.DecryptForURL(password);
            model.UrlHost = Settings.SettingsUrl.UrlBase;
            model.TipoLogin = 4;
            model.TipoPessoa = "P";
            model.TokenParameter = "sellezo_token2=";
            model.Token = tokenparam;

            var token = await serviceAuthenticationSAS.SASLoginProcedure(model);

            // A null or empty result becomes String.Empty, so the method never returns null.
            if (!String.IsNullOrEmpty(token))
            {
                return token;
            }
            return String.Empty;
        }
    }
}
