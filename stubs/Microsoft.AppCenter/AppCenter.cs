// Stand-in for Microsoft.AppCenter, Microsoft.AppCenter.Analytics and Microsoft.AppCenter.Crashes:
// events and errors are recorded in memory (and written to the trace log) instead of being sent.
using System.Diagnostics;

namespace Microsoft.AppCenter
{
    public enum LogLevel { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7, None = 99 }

    public static class AppCenter
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;

        /// <summary>The user id attached to what is recorded from now on.</summary>
        internal static string UserId { get; private set; }

        public static void SetUserId(string userId) => UserId = userId;

        /// <summary>One recorded event or error: name, properties, the user id at that time.</summary>
        public sealed record Record(DateTime TimeUtc, string UserId, string Name, IReadOnlyDictionary<string, string> Properties, Exception Error);

        internal static void Add(List<Record> list, string name, IDictionary<string, string> properties, Exception error)
        {
            var record = new Record(DateTime.UtcNow, UserId, name, new Dictionary<string, string>(properties ?? new Dictionary<string, string>()), error);
            lock (list)
                list.Add(record);
            if (LogLevel <= LogLevel.Info)
                Trace.WriteLine($"AppCenter {(error == null ? "event" : "error")}: {name} {string.Join(", ", record.Properties.Select(p => p.Key + "=" + p.Value))}");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        static bool enabled;

        /// <summary>The events tracked while Analytics was enabled, oldest first.</summary>
        public static List<AppCenter.Record> Events { get; } = new();

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled);

        public static Task SetEnabledAsync(bool enabled)
        {
            Analytics.enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (enabled)
                AppCenter.Add(Events, name, properties, null);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        static bool enabled;

        /// <summary>The handled errors tracked while Crashes was enabled, oldest first.</summary>
        public static List<AppCenter.Record> Errors { get; } = new();

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled);

        public static Task SetEnabledAsync(bool enabled)
        {
            Crashes.enabled = enabled;
            return Task.CompletedTask;
        }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            if (enabled)
                AppCenter.Add(Errors, exception.GetType().Name + ": " + exception.Message, properties, exception);
        }
    }
}
