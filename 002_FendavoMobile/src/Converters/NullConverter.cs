using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Converters
{
    /// <summary>
    /// True when the value is null; ConverterParameter "inverse" gives true when it is set.
    /// </summary>
    public class NullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isNull = value == null || (value is string text && text.Length == 0);
            return "inverse".Equals(parameter as string, StringComparison.OrdinalIgnoreCase) ? !isNull : isNull;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
