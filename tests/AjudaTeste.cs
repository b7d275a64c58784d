extern alias servidor;

using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Forms;
using Dados = servidor::Server.Dados;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// What the tests of the apps share: the stand-in's data (to check what the app left there or to
    /// change what it answers) and waiting, on the host's main queue, for work the app starts and
    /// does not await (async void OnAppearing, fire-and-forget setters).
    /// </summary>
    public static class AjudaTeste
    {
        /// <summary>
        /// The data the server stand-in keeps (change it under <see cref="Dados.Trava"/>).
        /// </summary>
        public static Dados Dados => (Dados)AmbienteTeste.Servidor.Services.GetService(typeof(Dados));

        /// <summary>
        /// Reads (or changes) the stand-in's data under its lock.
        /// </summary>
        public static T Ler<T>(Func<Dados, T> leitura)
        {
            lock (Dados.Trava)
            {
                return leitura(Dados);
            }
        }

        /// <summary>
        /// Yields (the queue keeps running) until the condition holds, at most 8 s.
        /// </summary>
        public static async Task Esperar(Func<bool> condicao)
        {
            var relogio = Stopwatch.StartNew();

            while (!condicao() && relogio.Elapsed < TimeSpan.FromSeconds(8))
            {
                await Task.Delay(20);
            }
        }

        /// <summary>
        /// Runs the action on the host's main queue (see <see cref="AmbienteTeste.NaFilaPrincipal"/>).
        /// </summary>
        public static void NaFila(Func<Task> acao)
        {
            AmbienteTeste.NaFilaPrincipal(acao);
        }

        /// <summary>
        /// Runs the call on the host's main queue and returns its result.
        /// </summary>
        public static T Executar<T>(Func<Task<T>> chamada)
        {
            var resultado = default(T);
            AmbienteTeste.NaFilaPrincipal(async () => resultado = await chamada());
            return resultado;
        }

        /// <summary>
        /// On the main queue: does <paramref name="toque"/> and waits until <paramref name="pagina"/>
        /// shows another page whose view model is a <typeparamref name="T"/> (and is
        /// <paramref name="pronto"/>); returns that view model.
        /// </summary>
        public static T Tocar<T>(Func<Page> pagina, Action toque, Func<T, bool> pronto = null) where T : class
        {
            T viewModel = null;

            NaFila(async () =>
            {
                var anterior = pagina();
                toque();
                await Esperar(() => pagina() != anterior && (viewModel = pagina()?.BindingContext as T) != null && (pronto == null || pronto(viewModel)));
            });

            return viewModel;
        }
    }
}
