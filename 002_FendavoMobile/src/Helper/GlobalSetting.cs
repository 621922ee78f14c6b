using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Helper
{
    /// <summary>
    /// Keeps models by key for the running app (e.g. a page's navigation parameters).
    /// </summary>
    public class GlobalSetting
    {
        public static GlobalSetting Instance { get; } = new GlobalSetting();

        private readonly ConcurrentDictionary<string, object> models = new ConcurrentDictionary<string, object>();

        public Task SaveModel<T>(string key, T value)
        {
            models[key] = value;
            return Task.CompletedTask;
        }
    }
}
