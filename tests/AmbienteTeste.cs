using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Droid1.IoC.Module;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.IoC.Configuration;
using SELLEZO.Framework.Mobile.SimpleInjector;
using SELLEZO.Framework.Mobile.UI.IoC.Module;
using SELLEZO.Framework.Mobile.UI.Navigation;
using SELLEZO.ValsaZo.Host;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// Once per process: a fresh data folder, the host's platform, and the container configured as the
    /// app does (base modules, then the UI, platform and test modules). The container and its
    /// registrations are write-once per process, so every module the tests need is listed here.
    /// </summary>
    public class AmbienteTeste
    {
        public AmbienteTeste()
        {
            var pasta = Path.Combine(AppContext.BaseDirectory, "dados-teste");

            if (Directory.Exists(pasta))
            {
                Directory.Delete(pasta, true);
            }

            Environment.SetEnvironmentVariable(PlataformaHost.VariavelPastaDados, pasta);

            NaFilaPrincipal(() =>
            {
                SELLEZOIoCConfiguration.Configure(SELLEZOFrameworkSimpleInjectorContainerFactory.Create(), new SELLEZOFrameworkMobileUIModule(), SELLEZOFrameworkMobileDroidModule.Create(), new ModuloTeste());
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
                PlataformaHost.ExecutarPendentes();

                if (!tarefa.IsCompleted)
                {
                    PlataformaHost.ExecutarAteOcioso(TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(10));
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
