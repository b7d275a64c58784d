/*
 * One-way converter that returns the negation of the bound boolean, so true gives false;
 * converting back is unsupported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Converter
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool visible = (bool)value;
            return !visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
