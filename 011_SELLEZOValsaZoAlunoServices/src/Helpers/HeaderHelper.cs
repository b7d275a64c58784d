/*
 * Adds the mobile version and platform headers to an HttpClient's default headers. Each header is
 * added only when absent, because adding an existing name would append a second value. This makes
 * repeated calls on a shared client harmless.
 */
using SELLEZO.SGAProfessor.Core.Helpers;
using System.Net.Http;

namespace SELLEZO.ValsaZo.Aluno.Services.Helpers
{
    public static class HeaderHelper
    {
        public static void Create(HttpClient client)
        {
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
