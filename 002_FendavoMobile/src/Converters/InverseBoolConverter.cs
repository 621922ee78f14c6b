using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Converters
{
    /// <summary>
    /// true becomes false and false becomes true.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        /// <summary>
        /// Null, non-bool values and false all convert to true; only a bool true gives false.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }
}
