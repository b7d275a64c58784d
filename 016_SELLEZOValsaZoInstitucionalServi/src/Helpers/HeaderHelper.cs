using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Linq;
using System.Net.Http;

namespace SELLEZO.ValsaZo.Institucional.Services.Helpers
{
    /// <summary>
    /// Define a classe HeaderHelper
    /// </summary>
    public class HeaderHelper
    {
        /// <summary>
        /// Cria o objeto do tipo HttpClient e configura
        /// os headers para efetuar a chamada do serviço público (que não necessita de autenticação)
        /// </summary>
        /// <param name="client">
        /// Objeto elemento para configuração da url
        /// </param>
        public static void Create(HttpClient client)
        {
            // The client is static and shared, and this runs on every BaseServices construction.
            // Without the check, Add would append another value to the header each time.
            if (!client.DefaultRequestHeaders.Contains("X-ZENDEREN-Mobile-Ver"))
            {
                client.DefaultRequestHeaders.Add("X-ZENDEREN-Mobile-Ver", "2.3.04");
            }

            if (!client.DefaultRequestHeaders.Contains("X-ZENDEREN-Mobile-Platform"))
            {
                client.DefaultRequestHeaders.Add("X-ZENDEREN-Mobile-Platform", PlatformHelper.CurrentPlatform);
            }
        }
    }
}
