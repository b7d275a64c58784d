// Stands in for the Android head's AbrirArquivoDroid: writes the file into the data folder's Downloads
// (as the phone writes it into its Downloads) and shows its path instead of opening a viewer.
using System;
using System.IO;
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Droid1.Native;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;

[assembly: Dependency(typeof(AbrirArquivoDroid))]

namespace SELLEZO.SGAProfessor.Droid1.Native
{
    public class AbrirArquivoDroid : IAbrirArquivo
    {
        /// <summary>
        /// Grava os bytes na pasta Downloads, substituindo um arquivo de mesmo nome, e mostra o caminho.
        /// Espaços e pontos saem do nome, e a extensão volta ao fim, como no aparelho.
        /// </summary>
        public Task<bool> AbrirArquivo(string filename, byte[] bytes)
        {
            var pasta = Path.Combine(PlataformaHost.PastaDados, "Downloads");
            Directory.CreateDirectory(pasta);

            var tipo = Path.GetExtension(filename);
            var caminho = Path.Combine(pasta, filename.Replace(" ", "").Replace(tipo, "").Replace(".", "") + tipo);

            File.WriteAllBytes(caminho, bytes);
            Console.WriteLine("[arquivo] " + caminho);
            MessagingCenter.Send("listaDeMaterialIsBusy", "listaDeMaterialIsBusy");

            return Task.FromResult(true);
        }
    }
}
