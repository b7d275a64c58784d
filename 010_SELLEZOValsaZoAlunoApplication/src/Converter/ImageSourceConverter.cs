/*
 * Downloads the bound URL synchronously with one shared static HttpClient and returns the body as
 * an ImageSource. A null value gives an empty string, and any failure gives the string
 * "IconDowload" instead of an image.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Converter
{
    public class ImageSourceConverter : IValueConverter
    {
        private static HttpClient client = new HttpClient();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            HttpResponseMessage request = null;

            try
            {
                request = client.GetAsync(value.ToString()).GetAwaiter().GetResult();

                // A non-success status throws here, so error responses also end in the
                // "IconDowload" result.
                request.EnsureSuccessStatusCode();

                byte[] byteArray = request.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();

                return ImageSource.FromStream(() => new MemoryStream(byteArray));
            }
            catch (Exception)
            {
                return "IconDowload";
            }
            finally
            {
                // The body is read into byteArray before this runs, so disposing the response
                // leaves the returned source usable.
                if (request != null)
                    request.Dispose();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
