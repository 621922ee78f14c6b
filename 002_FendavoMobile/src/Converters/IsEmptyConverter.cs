using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using System.Collections;

namespace Fendavo.Mobile.Converters
{
    /// <summary>
    /// True when the value is null, an empty string or an empty collection; ConverterParameter
    /// "inverse" gives the opposite.
    /// </summary>
    public class IsEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool empty = value switch
            {
                null => true,
                string text => string.IsNullOrWhiteSpace(text),
                IEnumerable items => !items.GetEnumerator().MoveNext(),
                _ => false
            };
            return "inverse".Equals(parameter as string, StringComparison.OrdinalIgnoreCase) ? !empty : empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
