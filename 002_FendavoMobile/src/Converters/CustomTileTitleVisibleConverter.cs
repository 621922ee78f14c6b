using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Converters
{
    /// <summary>
    /// True when a tile's title sits at the top (Start); ConverterParameter "inverse" gives true
    /// for the bottom (End).
    /// </summary>
    public class CustomTileTitleVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool top = !(value is TitleVerticalPositionEnum position) || position == TitleVerticalPositionEnum.Start;
            return "inverse".Equals(parameter as string, StringComparison.OrdinalIgnoreCase) ? !top : top;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
