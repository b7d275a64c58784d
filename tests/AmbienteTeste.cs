extern alias servidor;

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Droid1.IoC.Module;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.IoC.Configuration;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Model.IoC;
using SELLEZO.Framework.Mobile.Resources;
using SELLEZO.Framework.Mobile.SimpleInjector;
using SELLEZO.Framework.Mobile.UI.Navigation;
using SELLEZO.SGAProfessor.Core.IoC;
using SELLEZO.SGAProfessor.Domain.IoC;
using SELLEZO.SGAProfessor.Repository.IoC;
using SELLEZO.SGAProfessor.Services.IoC;
using SELLEZO.ValsaZo.Aluno.Services.IoC;
using SELLEZO.ValsaZo.Host;
using SELLEZO.ValsaZo.Institucional.Application;
using Microsoft.AspNetCore.Builder;
using ServidorStandIn = servidor::Server.ServidorStandIn;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// Once per process: the server stand-in on a loopback port, a fresh data folder, the host's
    /// platform, and the container configured as the app does (base modules, then the UI, platform,
    /// test and apps' modules). The container and its registrations are write-once per process, so
    /// every module the tests need is listed here.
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

                var modulos = SELLEZOContainerModuleCollection.New();
                modulos.Add(SELLEZOFrameworkMobileDroidModule.Create());
                modulos.Add(new ModuloTeste());
                modulos.Add(new CommonModule());
                modulos.Add(new DomainModule());
                modulos.Add(new RepositoryModule());
                modulos.Add(new ServicesModule());
                modulos.Add(new AlunoServiceModule());
                AppInstitucional.RegisterModules(modulos);

                SELLEZOIoCConfiguration.Configure(SELLEZOFrameworkSimpleInjectorContainerFactory.Create(), new List<ISMCContainerModule>(modulos.Items).ToArray());
                SELLEZOResourceManager.Register(new List<System.Reflection.Assembly> { typeof(AppInstitucional).Assembly });
                SELLEZONavigationService.RegisterViewModels(SELLEZOIocContainer.Current);
                return Task.CompletedTask;
            });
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
