// Stand-in for MonkeyCache / MonkeyCache.FileStore: one JSON file per key under the barrel's folder, with expiry and ETag.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace MonkeyCache
{
    [Flags]
    public enum CacheState { None = 0, Expired = 1, Active = 2 }

    public interface IBarrel
    {
        void Add<T>(string key, T data, TimeSpan expireIn, string eTag = null);
        T Get<T>(string key);
        bool IsExpired(string key);
        bool Exists(string key);
        string GetETag(string key);
        IEnumerable<string> GetKeys(CacheState state = CacheState.Active);
        void Empty(params string[] key);
        void EmptyExpired();
        void EmptyAll();
    }
}

namespace MonkeyCache.FileStore
{
    public class Barrel : IBarrel
    {
        public static string ApplicationId { get; set; }

        /// <summary>
        /// An empty ApplicationId is not rejected here, so the barrel uses the data folder itself;
        /// the real Barrel throws unless ApplicationId is set to non-blank text.
        /// </summary>
        static Barrel current;
        /// <summary>The barrel in the app's data folder (the device's, else the user's), in a folder named by ApplicationId.</summary>
        public static IBarrel Current => current ??= new Barrel(Path.Combine(AppData(),
            ApplicationId ?? throw new InvalidOperationException("Barrel.ApplicationId must be set first")));

        static string AppData()
        {
            try
            {
                return Microsoft.Maui.Storage.FileSystem.Current.AppDataDirectory;
            }
            catch (NotImplementedException)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            }
        }

        sealed class Entry { public string Key { get; set; } public string ETag { get; set; } public DateTime ExpiresUtc { get; set; } public string Data { get; set; } }

        readonly string folder;
        readonly Dictionary<string, Entry> entries = new();

        Barrel(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(folder, "*.json"))
            {
                try
                {
                    var e = JsonSerializer.Deserialize<Entry>(File.ReadAllText(file));
                    if (e?.Key != null) entries[e.Key] = e;
                }
                catch (JsonException) { File.Delete(file); }
            }
        }

        string FileOf(string key) => Path.Combine(folder, Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key))) + ".json");

        public void Add<T>(string key, T data, TimeSpan expireIn, string eTag = null)
        {
            ArgumentException.ThrowIfNullOrEmpty(key);
            var e = new Entry { Key = key, ETag = eTag, ExpiresUtc = DateTime.UtcNow.Add(expireIn), Data = JsonSerializer.Serialize(data) };
            lock (entries)
            {
                entries[key] = e;
                File.WriteAllText(FileOf(key), JsonSerializer.Serialize(e));
            }
        }

        /// <summary>The stored data, expired or not; default when the key is absent.</summary>
        public T Get<T>(string key)
        {
            lock (entries)
                return entries.TryGetValue(key, out var e) ? JsonSerializer.Deserialize<T>(e.Data) : default;
        }

        public bool IsExpired(string key)
        {
            lock (entries)
                return !entries.TryGetValue(key, out var e) || e.ExpiresUtc < DateTime.UtcNow;
        }

        public bool Exists(string key)
        {
            lock (entries)
                return entries.ContainsKey(key);
        }

        public string GetETag(string key)
        {
            lock (entries)
                return entries.TryGetValue(key, out var e) ? e.ETag : null;
        }

        public IEnumerable<string> GetKeys(CacheState state = CacheState.Active)
        {
            var now = DateTime.UtcNow;
            lock (entries)
                return entries.Values.Where(e => state.HasFlag(e.ExpiresUtc < now ? CacheState.Expired : CacheState.Active))
                    .Select(e => e.Key).ToList();
        }

        public void Empty(params string[] key)
        {
            lock (entries)
                foreach (var k in key)
                    if (entries.Remove(k))
                        File.Delete(FileOf(k));
        }

        public void EmptyExpired() => Empty(GetKeys(CacheState.Expired).ToArray());

        public void EmptyAll() => Empty(GetKeys(CacheState.Active | CacheState.Expired).ToArray());
    }
}
