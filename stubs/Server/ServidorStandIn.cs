// Stand-in for the institution's web APIs and SAS sign-in: starts and stops the server in process
// (used by Program and by the tests), bound to 127.0.0.1 only.
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Server.Rotas;

namespace Server
{
    /// <summary>
    /// Inicia o servidor stand-in no próprio processo. Cada início carrega os dados de semente de novo,
    /// então cada instância começa com o estado das sementes.
    /// </summary>
    public static class ServidorStandIn
    {
        #region [ Métodos ]

        /// <summary>
        /// Inicia o servidor em 127.0.0.1 na porta dada (0 escolhe uma porta livre) e retorna já ouvindo.
        /// </summary>
        /// <param name="porta">Porta de loopback; 0 para uma porta livre.</param>
        /// <param name="pastaDados">Pasta com as sementes JSON; por omissão, Dados/ ao lado do assembly.</param>
        public static async Task<WebApplication> IniciarAsync(int porta = 0, string pastaDados = null)
        {
            string pastaBase = Path.GetDirectoryName(typeof(ServidorStandIn).Assembly.Location);
            Dados dados = new Dados(pastaDados ?? Path.Combine(pastaBase, "Dados"));

            // Construtor vazio: nenhuma configuração de ambiente ou arquivo altera o endereço ou o
            // comportamento, e nada fica observando arquivos entre um teste e outro.
            WebApplicationBuilder builder = WebApplication.CreateEmptyBuilder(new WebApplicationOptions
            {
                ApplicationName = typeof(ServidorStandIn).Assembly.GetName().Name,
                ContentRootPath = pastaBase
            });

            builder.WebHost.UseKestrelCore();
            builder.WebHost.ConfigureKestrel(opcoes => opcoes.Listen(IPAddress.Loopback, porta));
            builder.Services.AddRoutingCore();
            builder.Services.AddSingleton(dados);

            WebApplication app = builder.Build();

            InstitucionalRotas.Mapear(app, dados);
            SasRotas.Mapear(app, dados);
            AlunoRotas.Mapear(app, dados);
            ProfessorRotas.Mapear(app, dados);

            await app.StartAsync();
            return app;
        }

        /// <summary>
        /// Endereço em que o servidor ouve, por exemplo http://127.0.0.1:5080.
        /// </summary>
        public static string Endereco(WebApplication app)
        {
            return app.Urls.First();
        }

        /// <summary>
        /// Para o servidor e libera a porta.
        /// </summary>
        public static async Task PararAsync(WebApplication app)
        {
            await app.StopAsync();
            await app.DisposeAsync();
        }

        #endregion
    }
}
