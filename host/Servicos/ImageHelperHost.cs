// Stands in for the Android head's IImageHelper: downloads the image's bytes and hands them on.
using System;
using System.Net.Http;
using ModernHttpClient;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;

[assembly: Dependency(typeof(ImageHelperHost))]

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Baixa a imagem do endereço e entrega os seus bytes.
    /// </summary>
    public class ImageHelperHost : IImageHelper
    {
        public async void ImageFromUri(string uri, Action<byte[]> action)
        {
            using (var client = new HttpClient(new NativeMessageHandler()))
            {
                action(await client.GetByteArrayAsync(uri));
            }
        }
    }
}
