using System;
using Fendavo.Mobile.IServices;
using Microsoft.Maui.Storage;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Gives this installation a device id, made once and kept in Preferences.
    /// </summary>
    public class AppDeviceInfo : IServices.IDeviceInfo
    {
        private const string DeviceIdKey = "DeviceId";

        public string GetDeviceID()
        {
            var id = Preferences.Get(DeviceIdKey, null);
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString("N");
                Preferences.Set(DeviceIdKey, id);
            }
            return id;
        }
    }
}
