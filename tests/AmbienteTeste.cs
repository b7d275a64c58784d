extern alias servidor;

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Droid1.IoC.Module;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.ValsaZo.Application;
using SELLEZO.ValsaZo.Host;
using Microsoft.AspNetCore.Builder;
using Xamarin.Forms;
using ServidorStandIn = servidor::Server.ServidorStandIn;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// Once per process: the server stand-in on a loopback port, a fresh data folder, the host's
    /// platform, and the App started as the host starts it (its platform module holds the tests'
    /// module too). The container and its registrations are write-once per process.
    /// </summary>
    public class AmbienteTeste
    {
        /// <summary>
        /// The server stand-in the app's services reach (VALSAZO_SERVER points at it).
        /// </summary>
        public static WebApplication Servidor { get; private set; }

        public AmbienteTeste()
        {
            Servidor = ServidorStandIn.IniciarAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("VALSAZO_SERVER", ServidorStandIn.Endereco(Servidor));

            var pasta = Path.Combine(AppContext.BaseDirectory, "dados-teste");

            if (Directory.Exists(pasta))
            {
                Directory.Delete(pasta, true);
            }

            Environment.SetEnvironmentVariable(PlataformaHost.VariavelPastaDados, pasta);

            NaFilaPrincipal(() =>
            {
                // What MainActivity does before LoadApplication (student token, Firebase, culture, time zone).
                AtividadePrincipalHost.Preparar();
                IniciarApp();
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// The App as the host starts it (MainActivity's LoadApplication), with the tests' module beside
        /// the platform module. The first start configures the container; a later one picks the first
        /// page again from the kept logins, after the previous App's pages left the screen.
        /// </summary>
        public static App IniciarApp()
        {
            Recolher(Xamarin.Forms.Application.Current);
            App.ScreenSize = PlataformaHost.TamanhoTela;
            var app = new App(new ModuloPlataformaTeste());
            PlataformaHost.CarregarAplicacao(app);
            return app;
        }

        /// <summary>
        /// As when the process ends: the previous App's pages on screen disappear, its dialogs go, and
        /// its page swaps stop, every page of its tree leaves its container, so the container's singleton pages can stand
        /// in the new App's tree.
        /// </summary>
        private static void Recolher(Xamarin.Forms.Application anterior)
        {
            if (anterior?.MainPage == null)
            {
                return;
            }

            foreach (var pagina in PaginasVisiveisHost.Visiveis.Reverse())
            {
                pagina.SendDisappearing();
            }

            AlertasHost.Limpar();
            MessagingCenter.Unsubscribe<object>(anterior, "SetInstitucionalAplicacao");
            MessagingCenter.Unsubscribe<object>(anterior, "SetSelecionarLogin");
            var paginas = new List<Page>(anterior.MainPage.Navigation.ModalStack) { anterior.MainPage };

            for (var i = 0; i < paginas.Count; i++)
            {
                paginas.AddRange(((IElementController)paginas[i]).LogicalChildren.OfType<Page>().Except(paginas));
            }

            foreach (var pagina in paginas)
            {
                pagina.Parent = null;
            }
        }

        /// <summary>
        /// The host's platform module and the tests' own, as one platform module.
        /// </summary>
        private class ModuloPlataformaTeste : ISMCContainerModule
        {
            public void Configure(ISMCIocContainer container)
            {
                SELLEZOFrameworkMobileDroidModule.Create().Configure(container);
                new ModuloTeste().Configure(container);
            }
        }

        /// <summary>
        /// Runs the action as the host's main thread (its SynchronizationContext posts to the queue),
        /// drains the queue until the action's task ends, and gives the test thread its context back.
        /// </summary>
        public static void NaFilaPrincipal(Func<Task> acao)
        {
            var anterior = SynchronizationContext.Current;
            PlataformaHost.Init();

            try
            {
                var tarefa = acao();
                var relogio = System.Diagnostics.Stopwatch.StartNew();
                PlataformaHost.ExecutarPendentes();

                // An await on the network or a late timer can leave the queue idle for a while: keep
                // draining until the task ends (at most 10 s).
                while (!tarefa.IsCompleted && relogio.Elapsed < TimeSpan.FromSeconds(10))
                {
                    PlataformaHost.ExecutarAteOcioso(TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(10) - relogio.Elapsed);
                }

                if (!tarefa.IsCompleted)
                {
                    throw new TimeoutException("A tarefa não terminou na fila principal.");
                }

                tarefa.GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(anterior);
            }
        }
    }
}
