// Stands in for Prism (Prism.Common.IParameters, Prism.Navigation.INavigationParameters/NavigationParameters):
// the key/value list handed along a navigation. Keys may repeat; a read returns the first entry with the key.
using System.Collections;
using Prism.Common;

namespace Prism.Common
{
    public interface IParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);
        bool ContainsKey(string key);
        object this[string key] { get; }
        bool TryGetValue<T>(string key, out T value);
    }
}

namespace Prism.Navigation
{
    public interface INavigationParameters : IParameters
    {
    }

    public class NavigationParameters : INavigationParameters
    {
        readonly List<KeyValuePair<string, object>> _entries = new();

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Exists(e => e.Key == key);

        public object this[string key] => _entries.Find(e => e.Key == key).Value;

        public bool TryGetValue<T>(string key, out T value)
        {
            foreach (var entry in _entries)
            {
                if (entry.Key != key)
                    continue;
                // Only values already of type T match. Prism's TryGetValue also converts, such as
                // a string to an enum.
                if (entry.Value is T typed || entry.Value == null && default(T) == null)
                {
                    value = entry.Value is T found ? found : default;
                    return true;
                }
            }
            value = default;
            return false;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The entries as a query string: ?key=value&amp;key=value.</summary>
        public override string ToString() => _entries.Count == 0 ? string.Empty
            : "?" + string.Join("&", _entries.Select(e => Uri.EscapeDataString(e.Key) + "=" + Uri.EscapeDataString(e.Value?.ToString() ?? string.Empty)));
    }
}
