using System.Globalization;
using Fendavo.Mobile.IServices;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// The device's time and date formats, taken from its current culture.
    /// </summary>
    public class DateTimeFormat : IDateTimeFormat
    {
        /// <summary>
        /// True when the device shows a 24-hour clock (no AM/PM designator in its time pattern).
        /// </summary>
        public bool GetTimeFormat()
        {
            return !CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern.Contains('t');
        }

        public string DateInFormat()
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }
    }
}
