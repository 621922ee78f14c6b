using System;
using Fendavo.Mobile.IServices;
using Microsoft.Maui.Storage;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Base address for local content shown in web views: the app's data folder.
    /// </summary>
    public class LocalBaseUrl : IBaseUrl
    {
        public string Get()
        {
            return new Uri(FileSystem.AppDataDirectory.TrimEnd('/') + "/").AbsoluteUri;
        }
    }
}
