// Stand-in for the ModernHttpClient package (not served here): the platform's native HTTP handler.
// An HttpClientHandler that, when VALSAZO_SERVER is set, sends each request to that address with the
// same path and query, so every host name the services use reaches the one server stand-in.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var server = Environment.GetEnvironmentVariable("VALSAZO_SERVER");
            if (!string.IsNullOrEmpty(server) && request.RequestUri != null && request.RequestUri.IsAbsoluteUri)
            {
                var destino = new Uri(server.TrimEnd('/') + "/");
                request.RequestUri = new UriBuilder(request.RequestUri)
                {
                    Scheme = destino.Scheme,
                    Host = destino.Host,
                    Port = destino.Port
                }.Uri;
            }
            return base.SendAsync(request, cancellationToken);
        }
    }
}
