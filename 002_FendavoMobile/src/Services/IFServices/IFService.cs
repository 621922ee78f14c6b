/*
 * Fetches one nullable creation timestamp for a token through IServiceHelper, using the URL built
 * by URL.ifSettings.GetIFValues with the basic-URL option. Any exception is reported to
 * AppCenterHelper and turned into a null result.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.InAppBilling;
using System;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.IFServices
{
    public class IFService
    {
        private readonly IServiceHelper _serviceHelper;
        public IFService(IServiceHelper serviceHelper)
        {
            this._serviceHelper = serviceHelper;
        }
        public async Task<IFCreatedOn> GetIFValues(string tokenID)
        {
            try
            {
                // A null from the helper and a caught exception both reach the caller as null.
                var result = await _serviceHelper.Get<IFCreatedOn>(URL.ifSettings.GetIFValues(tokenID), isWithBasicURL: true);
                if (result != null)
                {
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "IFService", "GetIFValues");
                return null;
            }
        }
    }

    public class IFCreatedOn
    {
        /// <summary>
        /// Nullable, so a response without the value deserializes as null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? createdOn { get; set; }
    }
}
