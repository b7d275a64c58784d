// Stands in for the Android head's ILoadingMessage (a progress dialog): prints the message while it is
// shown, so the host's screen tells the user the app is working.
using System;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;

[assembly: Dependency(typeof(LoadingMessageHost))]

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Mensagem de carregamento: mostrada até ser escondida.
    /// </summary>
    public class LoadingMessageHost : ILoadingMessage
    {
        /// <summary>
        /// Mensagem mostrada agora, ou null quando escondida.
        /// </summary>
        public static string Mensagem { get; private set; }

        public void Show(string message)
        {
            Mensagem = message;
            Console.WriteLine("[carregando] " + message);
        }

        public void AtualizarMensagem(string mensagem)
        {
            Show(mensagem);
        }

        public void Hide()
        {
            Mensagem = null;
        }
    }
}
