// Stand-in for the app's backend: the accounts it keeps, their documents, and the JSON helpers the routes share.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Backend
{
    /// <summary>One signed-in account: its profile, granted features and everything posted for it (and its family).</summary>
    public sealed class Account
    {
        public string Id;
        public string Email;
        public readonly JsonObject Profile = new();
        public readonly HashSet<string> Granted = new(StringComparer.OrdinalIgnoreCase);
        public DateTime? PendingDeletion;
        readonly Dictionary<string, List<JsonObject>> lists = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, JsonObject> docs = new(StringComparer.OrdinalIgnoreCase);

        public List<JsonObject> List(string name) => lists.TryGetValue(name, out var l) ? l : lists[name] = new List<JsonObject>();

        /// <summary>A single document per key (settings, selections...), created empty.</summary>
        public JsonObject Doc(string key) => docs.TryGetValue(key, out var d) ? d : docs[key] = new JsonObject();

        /// <summary>Items of a list that belong to a profile (the account itself or a family member); all when none is named.</summary>
        public IEnumerable<JsonObject> Of(string list, string accountId) =>
            List(list).Where(x => string.IsNullOrEmpty(accountId) || string.Equals(J.S(x, "accountId"), accountId, StringComparison.OrdinalIgnoreCase));

        public JsonObject Find(string list, string id) => List(list).FirstOrDefault(x => J.Same(J.S(x, "id"), id));

        /// <summary>Stores a copy of the item with a fresh id (when it has none) and a creation and modification time.</summary>
        public JsonObject Add(string list, JsonNode item, string accountId = null)
        {
            var o = item as JsonObject ?? new JsonObject();
            o = (JsonObject)o.DeepClone();
            var id = J.S(o, "id");
            if (string.IsNullOrEmpty(id) || (Guid.TryParse(id, out var g) && g == Guid.Empty))
                J.Set(o, "id", Guid.NewGuid().ToString());
            // The app's models send an empty Guid when they leave the account to the address's accountId.
            if (accountId != null && (string.IsNullOrEmpty(J.S(o, "accountId")) || J.S(o, "accountId") == Guid.Empty.ToString()))
                J.Set(o, "accountId", accountId);
            if (J.P(o, "createdOn") == null)
                J.Set(o, "createdOn", DateTime.UtcNow);
            // As a backend's records do, a new item was last modified when it was created.
            if (J.P(o, "modifiedOn") == null)
                J.Set(o, "modifiedOn", J.P(o, "createdOn").DeepClone());
            List(list).Add(o);
            return o;
        }

        public bool Remove(string list, string id) => List(list).RemoveAll(x => J.Same(J.S(x, "id"), id)) > 0;

        /// <summary>Copies the given properties onto the stored item; false when there is none with that id.</summary>
        public bool Update(string list, string id, JsonNode changes)
        {
            var item = Find(list, id);
            if (item == null) return false;
            J.Merge(item, changes);
            J.Set(item, "modifiedOn", DateTime.UtcNow);
            return true;
        }
    }

    /// <summary>Case-insensitive access to JSON objects (the app reads and writes names in either case).</summary>
    public static class J
    {
        public static JsonNode P(JsonNode o, string name) =>
            o is JsonObject obj ? obj.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value : null;

        public static string S(JsonNode o, string name) => P(o, name) is JsonValue v ? v.ToString() : null;

        public static bool B(JsonNode o, string name) => P(o, name) is JsonValue v && v.TryGetValue<bool>(out var b) && b;

        public static bool Same(string a, string b) => !string.IsNullOrEmpty(a) && string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public static void Set(JsonObject o, string name, object value)
        {
            var key = o.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Key ?? name;
            o[key] = value as JsonNode ?? JsonSerializer.SerializeToNode(value);
        }

        public static void Merge(JsonObject target, JsonNode changes)
        {
            if (changes is JsonObject c)
                foreach (var p in c.ToList())
                    Set(target, p.Key, p.Value?.DeepClone());
        }

        public static JsonArray Array(IEnumerable<JsonNode> items) => new(items.Select(i => i?.DeepClone()).ToArray());

        public static JsonNode Node(object value) => value as JsonNode ?? JsonSerializer.SerializeToNode(value);

        public static DateTime? Date(JsonNode o, string name) => DateTime.TryParse(S(o, name), null, System.Globalization.DateTimeStyles.RoundtripKind, out var d) ? d : null;
    }
}
