/*
 * Starts an HTTP listener on a free loopback port that answers every request with status 500. It
 * checks that both the GET and the POST helper turn that answer into SELLEZORestException. The
 * server environment variable is cleared during the calls and restored afterwards, even if an
 * assertion fails.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Service.Exceptions;
using SELLEZO.Framework.Mobile.Service.Services.Base;
using Xunit;

namespace SELLEZO.ValsaZo.Tests
{
    [Collection(ColecaoApp.Nome)]
    public class RestTeste
    {
        private const string VariavelServidor = "VALSAZO_SERVER";

        [Fact]
        public void GetJsonEPostJson_RespostaDeErroViraSELLEZORestException()
        {
            // Port 0 makes the system pick a free port. It is read and then released, so the HTTP
            // listener can bind it.
            var porta = PortaLivre();
            var endereco = "http://127.0.0.1:" + porta + "/";
            var servidor = Environment.GetEnvironmentVariable(VariavelServidor);

            using (var ouvinte = new HttpListener())
            {
                ouvinte.Prefixes.Add(endereco);
                ouvinte.Start();
                // Runs in the background and answers requests until the listener stops.
                Task.Run(() => ResponderErro(ouvinte));

                // The handler sends to VALSAZO_SERVER when set: the call goes straight to this listener.
                Environment.SetEnvironmentVariable(VariavelServidor, null);

                try
                {
                    var rest = new SELLEZORest();
                    Assert.Throws<SELLEZORestException>(() => rest.GetJson(endereco + "api/teste?id=1"));
                    Assert.Throws<SELLEZORestException>(() => rest.PostJson(endereco + "api/teste", new { Id = 1 }));
                }
                finally
                {
                    // Puts back the saved value, which may be null.
                    Environment.SetEnvironmentVariable(VariavelServidor, servidor);
                }
            }
        }

        private static async Task ResponderErro(HttpListener ouvinte)
        {
            while (ouvinte.IsListening)
            {
                var contexto = await ouvinte.GetContextAsync();
                // Every request gets a 500 with an empty body. Close sends the response.
                contexto.Response.StatusCode = 500;
                contexto.Response.Close();
            }
        }

        private static int PortaLivre()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var porta = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            return porta;
        }
    }
}
