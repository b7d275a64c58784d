using SELLEZO.Framework.Security.Portable;
using System.Text;
using Newtonsoft.Json;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using SELLEZO.ValsaZo.Institucional.Services.Exceptions;
using SELLEZO.ValsaZo.Institucional.Services.Resources;
using SELLEZO.ValsaZo.Institucional.Services;
using System.IO;

namespace SELLEZO.ValsaZo.Institucional.Services.Helpers
{
    /// <summary>
    /// Define a Classe ParametersHelper
    /// </summary>
    public class ParametersHelper
    {
        /// <summary>
        /// Cria uma url válida realizando o Encoding
        /// alterando desta forma todos os caracteres especiais e sinais
        /// </summary>
        /// <param name="url">
        /// Url a qual terá os parametros acrescentados
        /// </param>
        /// <param name="parameter">guardar os parametros da url (que na verdade é o ID)</param>
        /// <returns>
        /// Retorna uma string de url válida {web.config=endereço da url}
        /// </returns>
        public static string EncryptForUrl(string url, object parameter)
        {
            // url is used as a string.Format pattern: the encrypted value replaces {0`}`, and a
            // pattern without {0} comes back unchanged. Any other brace in url makes string.Format
            // throw FormatException.
            string urlTemp = string.Empty;

            if (parameter != null)
            {
                if (parameter is string)
                {
                    string parameterTemp = SELLEZOSecTokenHelper.EncryptForURL((parameter as string));
                    urlTemp = string.Format(url, parameterTemp);
                }
                else
                {
                    // Non-string parameters are serialized to JSON first, so the number 5 is
                    // encrypted as the text 5.
                    string param = SELLEZOSecTokenHelper.EncryptForURL(JsonConvert.SerializeObject(parameter));
                    urlTemp = string.Format(url, param);
                }
            }
            else
            {
                // Only null skips encryption; an empty string is still encrypted.
                urlTemp = url;
            }

            return urlTemp;
        }

        /// <summary>
        /// Formata as urls passando para este método a url base de serviços e o método a ser chamado pelo usuário
        /// </summary>
        /// <param name="urlBase">Url base de serviços</param>
        /// <param name="metodo">Método controlador a ser chamado</param>
        /// <returns>Path juntado com a url base e o nome do método</returns>
        public static string FormatUrl(string urlBase, string metodo)
        {
            // Path.Combine uses the platform separator. On a '/' platform, "a/svc" plus "Metodo"
            // gives "a/svc/Metodo". A metodo starting with a separator replaces urlBase entirely.
            return Path.Combine(urlBase, metodo);
        }
    }
}
