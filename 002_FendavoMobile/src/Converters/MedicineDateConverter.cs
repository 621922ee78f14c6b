using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Converters
{
    /// <summary>
    /// A medicine's date as the short date of the current culture; no date gives an empty text.
    /// </summary>
    public class MedicineDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToLocalTime().ToString("d", CultureInfo.CurrentCulture) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
