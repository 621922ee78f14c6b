using System;
using System.IO;

namespace Fendavo.Mobile.Helper
{
    /// <summary>
    /// The date the app was built, sent to the backend and the web views as "buildDate".
    /// </summary>
    public static class BuildDate
    {
        public static string BuildDateValue { get; } = Read();

        private static string Read()
        {
            var location = typeof(BuildDate).Assembly.Location;
            var date = !string.IsNullOrEmpty(location) && File.Exists(location) ? File.GetLastWriteTimeUtc(location) : DateTime.UtcNow;
            return date.ToString("yyyy-MM-dd");
        }
    }
}
