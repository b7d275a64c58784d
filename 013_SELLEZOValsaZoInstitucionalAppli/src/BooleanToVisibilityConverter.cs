/*
 * Inverts a boolean for one-way Xamarin.Forms bindings, so true binds as false and false binds as
 * true.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application
{
    public class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws if value is null or is not a bool.
            var isNotVisible = (bool)value;
            return !isNotVisible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
