using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Converters
{
    /// <summary>
    /// An age in months (as the growth charts keep it) as years and months, e.g. "2y 5m".
    /// </summary>
    public class CalculateYearsAndMonthsConverters : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;
            int months = (int)Math.Floor(System.Convert.ToDouble(value, CultureInfo.InvariantCulture));
            return months < 12 ? $"{months}m" : $"{months / 12}y {months % 12}m";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
