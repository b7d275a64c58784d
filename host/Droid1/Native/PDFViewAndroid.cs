// Stands in for the Android head's PDFViewAndroid: downloads the PDF into the data folder's Downloads
// (as the phone saves it into its Downloads) and shows its path instead of opening a viewer.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using ModernHttpClient;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Droid1.Native;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;

[assembly: Dependency(typeof(PDFViewAndroid))]

namespace SELLEZO.SGAProfessor.Droid1.Native
{
    public class PDFViewAndroid : IPDFViewAndroid
    {
        /// <summary>
        /// Baixa o endereço e o grava como fileName.pdf na pasta Downloads. Falhas são mostradas pela
        /// página, não lançadas.
        /// </summary>
        public async Task OpenPdf(string url, ISMCDialogService navigation, string fileName)
        {
            try
            {
                byte[] conteudo;
                using (var client = new HttpClient(new NativeMessageHandler()))
                {
                    conteudo = await client.GetByteArrayAsync(new Uri(url));
                }

                var pasta = Path.Combine(PlataformaHost.PastaDados, "Downloads");
                Directory.CreateDirectory(pasta);
                var caminho = Path.Combine(pasta, fileName + ".pdf");

                File.WriteAllBytes(caminho, conteudo);
                Console.WriteLine("[arquivo] " + caminho);
            }
            catch (Exception ex)
            {
                await navigation.Show("Atenção", ex.Message, "OK");
            }
        }
    }
}
