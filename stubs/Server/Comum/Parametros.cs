// Stand-in for the institution's web APIs: reads the parameters the app's services encrypt
// (ParametersHelper.EncryptForUrl in 011/016/022: the value, or its JSON when it is not a string,
// through SELLEZOSecTokenHelper.EncryptForURL), with the framework's own security part.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using SELLEZO.Framework.Security.Portable;

namespace Server.Comum
{
    /// <summary>
    /// Decripta parâmetros de URL e corpos encriptados.
    /// </summary>
    public static class Parametros
    {
        #region [ Métodos ]

        /// <summary>
        /// O texto decriptado, ou null quando o valor não é um parâmetro encriptado válido.
        /// </summary>
        public static string Decriptar(string valor)
        {
            if (string.IsNullOrWhiteSpace(valor))
            {
                return null;
            }

            try
            {
                return SELLEZOSecTokenHelper.DecryptyForURL(valor.Trim());
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// O objeto cujo JSON foi encriptado, ou default quando não decripta ou não é desse tipo.
        /// </summary>
        public static T Decriptar<T>(string valor)
        {
            string texto = Decriptar(valor);
            if (texto == null)
            {
                return default(T);
            }

            try
            {
                return JsonConvert.DeserializeObject<T>(texto);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }

        /// <summary>
        /// O corpo da requisição como texto (UTF-8).
        /// </summary>
        public static async Task<string> LerCorpo(HttpRequest request)
        {
            using (StreamReader leitor = new StreamReader(request.Body, Encoding.UTF8))
            {
                return await leitor.ReadToEndAsync();
            }
        }

        #endregion
    }
}
