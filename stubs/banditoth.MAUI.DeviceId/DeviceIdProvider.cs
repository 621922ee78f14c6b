// Stands in for banditoth.MAUI.DeviceId: a device id that stays the same for the life of the install.
namespace banditoth.MAUI.DeviceId.Interfaces
{
    public interface IDeviceIdProvider
    {
        string GetDeviceId();
    }
}

namespace banditoth.MAUI.DeviceId
{
    /// <summary>Makes the id once and keeps it in Preferences (in memory when no Preferences store exists).</summary>
    public class DeviceIdProvider : Interfaces.IDeviceIdProvider
    {
        const string PreferenceKey = "banditoth.MAUI.DeviceId";
        static string unsavedId;

        public string GetDeviceId()
        {
            try
            {
                string id = Preferences.Default.Get<string>(PreferenceKey, null);
                if (string.IsNullOrEmpty(id))
                    Preferences.Default.Set(PreferenceKey, id = Guid.NewGuid().ToString("N"));
                return id;
            }
            catch (NotImplementedException)
            {
                return unsavedId ??= Guid.NewGuid().ToString("N");
            }
        }
    }
}
