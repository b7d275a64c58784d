/*
 * Adds the app version header and the platform header to a client's default headers, each only
 * when it is absent. Because every BaseServices constructor calls it on the shared client, one
 * copy of each header remains. The platform value comes from PlatformHelper.CurrentPlatform.
 */
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace SELLEZO.SGAProfessor.Services.Helper
{
    public class HeaderHelper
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
            return;
        }
    }
}
