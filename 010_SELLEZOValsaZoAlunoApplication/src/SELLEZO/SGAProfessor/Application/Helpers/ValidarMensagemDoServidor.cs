/*
 * Handles messages returned by the server on the UI thread. When a message contains the
 * unsupported-version text, the overload that takes a dialog shows it with an "Atualizar" button
 * and then opens the store page for the platform; any other message is shown with "Ok". The
 * overload without a dialog only opens the store page for that text and ignores every other
 * message.
 */
using SELLEZO.Framework.Mobile.UI.Interfaces;
using System;
using Xamarin.Forms;
namespace SELLEZO.SGAProfessor.Application.Helpers
{
    public static class ValidarMensagemDoServidor
    {
        const string urliOS = "itms-apps://itunes.apple.com/app/id000000000?l=br&mt=8";
        const string urlAndroid = "https://play.google.com/store/apps/details?id=br.example.app";

        const string mensagemVersaoNaoSuportada = "Essa versão do ZENDEREN Mobile não é mais suportada.";

        public static void ValidarMensagemEnvidaPeloServidor(ISMCDialogService dialog, string mensagem)
        {
            // The work is queued to the main thread, so this method returns before the dialog is
            // shown.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                // The check is a substring match, so the server text may hold more words around
                // the fixed sentence.
                if (mensagem.Contains(mensagemVersaoNaoSuportada))
                {
                    // Awaiting the dialog means the store page opens only after the user dismisses
                    // it.
                    await dialog.Show("Atenção", mensagem, "Atualizar");
                    // Device.OnPlatform chooses the iOS link, the Android link, or an empty string
                    // for other platforms.
                    Device.OpenUri(new Uri(Device.OnPlatform(urliOS, urlAndroid, string.Empty)));
                }
                else
                {
                    await dialog.Show("Atenção", mensagem, "Ok");
                }
            });
        }

        public static void ValidarMensagemEnvidaPeloServidor(string mensagem)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (mensagem.Contains(mensagemVersaoNaoSuportada))
                {
                    Device.OpenUri(new Uri(Device.OnPlatform(urliOS, urlAndroid, string.Empty)));
                }
            });
        }
    }
}
