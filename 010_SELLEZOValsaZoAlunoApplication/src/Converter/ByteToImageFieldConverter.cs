/*
 * One-way converter that turns a byte array into an ImageSource and turns null into a null source.
 */
using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;
namespace SELLEZO.ValsaZo.Aluno.Application.Converter
{
    public class ByteToImageFieldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ImageSource image = null;
            if (value != null)
            {
                byte[] imageAsBytes = (byte[])value;
                // The factory wraps the same array in a new MemoryStream each time a stream is
                // requested, so the image can be read more than once.
                image = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
            }
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
