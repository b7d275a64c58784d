/*
 * Shows a server message and, when it contains the unsupported-version text, opens the store link
 * that Device.OnPlatform picks for iOS or Android. Both overloads queue their work with
 * Device.BeginInvokeOnMainThread, so they return at once, and only the first shows a dialog.
 */
using SELLEZO.Framework.Mobile.UI.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public static class ValidarMensagemDoServidor
    {
        private const string urliOS = "itms-apps://itunes.apple.com/app/id000000000?l=br&mt=8";
        private const string urlAndroid = "https://play.google.com/store/apps/details?id=br.example.mobile";
        private const string mensagemVersaoNaoSuportada = "Essa versão do ZENDEREN Mobile não é mais suportada.";
        public static void ValidarMensagemEnvidaPeloServidor(ISMCDialogService dialog, string mensagem)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // A substring test, so the version text may sit inside a longer server message.
                if (mensagem.Contains(mensagemVersaoNaoSuportada))
                {
                    await dialog.Show("Atenção", mensagem, "Atualizar");
                    // Runs after the awaited dialog closes, so the store opens only once the user
                    // dismisses it.
                    Device.OpenUri(new System.Uri(Device.OnPlatform<string>(urliOS, urlAndroid, string.Empty)));
                }
                else
                {
                    await dialog.Show("Atenção", mensagem, "Ok");
                }
            });
        }

        public static void ValidarMensagemEnvidaPeloServidor(string mensagem)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (mensagem.Contains(mensagemVersaoNaoSuportada))
                {
                    Device.OpenUri(new System.Uri(Device.OnPlatform<string>(urliOS, urlAndroid, string.Empty)));
                }
            });
        }
    }
}
