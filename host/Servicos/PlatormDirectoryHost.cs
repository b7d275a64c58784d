// Stands in for the device's download folder (ISMCPlatormDirectory): a folder under the data folder.
using System.IO;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;

[assembly: Dependency(typeof(PlatormDirectoryHost))]

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Pasta local onde os arquivos baixados ficam guardados.
    /// </summary>
    public class PlatormDirectoryHost : ISMCPlatormDirectory
    {
        public string DirectoryName { get; set; }

        private string Caminho => Path.Combine(PlataformaHost.PastaDados, DirectoryName ?? string.Empty);

        public void CreateDirectory()
        {
            Directory.CreateDirectory(Caminho);
        }

        public bool FileExists(string fileName)
        {
            return !string.IsNullOrEmpty(fileName) && File.Exists(GetFilePath(fileName));
        }

        public string GetFilePath(string fileName)
        {
            return Path.Combine(Caminho, fileName);
        }
    }
}
