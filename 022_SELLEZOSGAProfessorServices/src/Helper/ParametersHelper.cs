using Newtonsoft.Json;
using SELLEZO.Framework.Security.Portable;
using System.IO;

namespace SELLEZO.SGAProfessor.Services.Helper
{
    public class ParametersHelper
    {
        /// <summary>
        /// The url must contain a {0} placeholder, which the encrypted parameter replaces. A null
        /// parameter returns the url unchanged, placeholder included.
        /// </summary>
        public static string EncryptForUrl(string url, object parameter)
        {
            string parametersUrl = string.Empty;

            if (parameter != null)
            {
                // A string is encrypted as it is; any other object is first serialized to JSON.
                if (parameter is string)
                {
                    string parameterCriptografado = SELLEZOSecTokenHelper.EncryptForURL(parameter as string);
                    parametersUrl = string.Format(url, parameterCriptografado);
                }
                else
                {
                    //transformando em JSon
                    string json = JsonConvert.SerializeObject(parameter);

                    //Criptografando  o Json como TOKEN. Este procedimento evita erros ao utilizar os 
                    //caractéres especiais dos parametros passados na URL"QueryString"
                    string encriptedQueryString = SELLEZOSecTokenHelper.EncryptForURL(json);
                    parametersUrl = string.Format(url, encriptedQueryString);
                }
            }
            else
            {
                parametersUrl = url;
            }

            return parametersUrl;
        }

        /// <summary>
        /// Same encryption as EncryptForUrl, but only the token is returned. A null parameter gives
        /// an empty string.
        /// </summary>
        public static string Encrypt(object parameter)
        {

            string parametrosCriptografados = string.Empty;

            if (parameter != null)
            {
                if (parameter is string)
                {
                    parametrosCriptografados = SELLEZOSecTokenHelper.EncryptForURL(parameter as string);
                }
                else
                {
                    //transformando em JSon
                    string json = JsonConvert.SerializeObject(parameter);

                    //Criptografando  o Json como TOKEN. Este procedimento evita erros ao utilizar os 
                    //caractéres especiais dos parametros passados na URL"QueryString"
                    parametrosCriptografados = SELLEZOSecTokenHelper.EncryptForURL(json);
                }
            }

            return parametrosCriptografados;

        }

        /// <summary>
        /// Path.Combine uses the platform separator, and a metodo that starts with a separator
        /// replaces urlBase entirely.
        /// </summary>
        public static string FormatUrl(string urlBase, string metodo)
        {
            return Path.Combine(urlBase, metodo);
        }
    }
}
