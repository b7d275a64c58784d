// Stands in for the device's clipboard (IClipboard): keeps the copied text in the process and prints it.
using System;
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Core.Interface;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;

[assembly: Dependency(typeof(ClipboardHost))]

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Área de transferência do aparelho.
    /// </summary>
    public class ClipboardHost : IClipboard
    {
        private static string _texto;

        public bool PlatformHasText => !string.IsNullOrEmpty(_texto);

        public Task<string> PlatformGetTextAsync()
        {
            return Task.FromResult(_texto);
        }

        public void PlatformSetText(string text)
        {
            _texto = text;
            Console.WriteLine("[copiado] " + text);
        }
    }
}
