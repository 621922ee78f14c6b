/*
 * Calls the vital-sign settings endpoints through IServiceHelper. It posts an account's
 * selections, reads them back as edges, deletes one entry, and asks whether the given app version
 * must be updated. Each method logs any exception through AppCenterHelper and returns false or
 * null, so a failed call looks the same as a negative answer.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel;
using URL = Fendavo.Mobile.Models.URL;

namespace Fendavo.Mobile.Services.VitalSignsSettings
{
    public class VitalSignsSettingsService
    {
        private readonly IServiceHelper _serviceHelper;

        public VitalSignsSettingsService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }
        public async Task<bool> CreateVitalSignsSettings(List<VitalSignsSelection> vitalSignsSelection, string accId)
        {
            try
            {
                var response = await _serviceHelper.Post<List<VitalSignsSelection>>(vitalSignsSelection, URL.vitalSignSettings.CreateVitalSignsSettings(accId));
                // Any non-empty reply text counts as success; the text itself is not inspected.
                if (!string.IsNullOrEmpty(response))
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "VitalSignsSettingsService", "CreateVitalSignsSettings");
                return false;
            }
        }
        public async Task<List<Edge>> GetVitalSigns(string AccId)
        {
            try
            {
                var res = await _serviceHelper.Get<VitalSignsSettingsModel>(URL.vitalSignSettings.GetVitalSignsDataFromSettingAPI(AccId), true);
                // Returns null when the reply is null or has no edges. A null settings or listing
                // inside the reply throws and is caught into null.
                if (res != null && res.settings.getPanellistvitalsign2Listing.edges.Count > 0)
                {
                    return res.settings.getPanellistvitalsign2Listing.edges;
                }
                return null;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "VitalSignsSettingsService", "GetVitalSigns");
                return null;
            }
        }
        public async Task<bool> IsForceUpdate(string versionNumber,string channel)
        {
            try
            {
                var response = await _serviceHelper.Get<ForceUpdateClass>(URL.vitalSignSettings.IsForceUpdateFromSettingAPI(versionNumber, channel), true);
                // A null reply throws here and the catch returns false, so a failed check never
                // forces an update.
                bool ForceUpdate = response.forceUpdate;
                return ForceUpdate;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "VitalSignsSettingsService", "IsForceUpdate");
                return false;
            }
        }
        public async Task<bool> DeleteVitalSignsSettings(string accId, string Name, string Mode1, string Mode2)
        {
            try
            {
                // Only the name is URL-encoded before it goes into the URL: "Blood Pressure"
                // becomes "Blood+Pressure". Mode1 and Mode2 are used as given.
                string cur_name= System.Web.HttpUtility.UrlEncode(Name);
                var response = await _serviceHelper.Delete(URL.vitalSignSettings.DeleteVitalSignsSettings(accId,cur_name, Mode1, Mode2));
                // Only the exact, case-sensitive reply "Deleted" counts as success.
                if(response == "Deleted")
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "VitalSignsSettingsService", "DeleteVitalSignsSettings");
                return false;
            }
        }
    }
}
