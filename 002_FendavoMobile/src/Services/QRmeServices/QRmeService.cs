/*
 * Fetches QR code entries for an account and switches the show-QR toggle through IServiceHelper,
 * using myFendavoPassQrMe URLs. It also copies a QR list into the user record held by
 * CosmosServiceManager for the profile selected in CacheStorageHelper. Every method catches its
 * own exceptions and reports them through AppCenterHelper.TrackCrashes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CosmosStorageSDK.Module.Services;
using CosmosStorageSDK.Module.Services.Models;
using Fendavo.Mobile.Helper;
using static Fendavo.Mobile.Models.URL;

namespace Fendavo.Mobile.Services.QRmeServices;

public class QRmeService
{
    /// <summary>
    /// A nested model with no JsonProperty attributes; no method in this class reads or writes it.
    /// </summary>
    public class QRCode
    {
        public string Id { get; set; }

        public string MedicalCaseName { get; set; }

        public string FileUri { get; set; }

        public string Name { get; set; }

        public string FileExtension { get; set; }

        public string Note { get; set; }

        public List<string> SystemTags { get; set; }

        public List<string> CreatedOn { get; set; }
    }

    /// <summary>
    /// The request body for updateShowQrmeToggleStatus. It has no JsonProperty attributes, so its
    /// keys depend on how the helper serializes property names.
    /// </summary>
    public class UpdateShowQrmeToggleRequest
    {
        public string accountId { get; set; }

        public bool ShowQrme { get; set; }
    }

    private readonly IServiceHelper _serviceHelper;

    public QRmeService(IServiceHelper serviceHelper)
    {
        _serviceHelper = serviceHelper;
    }

    public async Task<List<QrParsingModel>> GetQrCodes(string AccountId, string accountName)
    {
        try
        {
            // An empty list is returned as is, not turned into null as in the pregnancy services.
            // Null comes back only for a null reply or an exception.
            List<QrParsingModel> odata = await _serviceHelper.Get<List<QrParsingModel>>(myFendavoPassQrMe.GetQRmeCodes(AccountId, accountName));
            if (odata != null)
            {
                return odata;
            }
            return null;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "QRmeService", "QRmeService");
            return null;
        }
    }

    public async Task<bool> updateShowQrmeToggleStatus(UpdateShowQrmeToggleRequest updateShowQrmeToggleRequest)
    {
        try
        {
            // Returns true only for the exact reply "Updated".
            if (await _serviceHelper.Put(updateShowQrmeToggleRequest, myFendavoPassQrMe.UpdateShowQRmeToggleStatus()) == "Updated")
            {
                return true;
            }
            return false;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "QRmeService", "QRmeService");
            return false;
        }
    }

    public async Task UpdateQrsContentForWatch(List<QrParsingModel> odata)
    {
        try
        {
            // The record is looked up by the selected profile id. A missing record, or one whose
            // Paringkey is null, empty or whitespace, leaves the stored data untouched.
            QrDataModel userRecord = await CosmosServiceManager.Instance.GettingUserRecordByAccountId(CacheStorageHelper.SelectedProfileId());
            if (!string.IsNullOrWhiteSpace(userRecord?.Paringkey))
            {
                // Builds a fresh model with only id, Paringkey, AccountId and qrlist set. The
                // odata list replaces the stored list wholesale instead of being merged into it.
                QrDataModel Model = new QrDataModel
                {
                    id = userRecord.id,
                    Paringkey = userRecord.Paringkey,
                    AccountId = CacheStorageHelper.SelectedProfileId(),
                    qrlist = odata
                };
                await CosmosServiceManager.Instance.UpdatingUserRecord(Model);
            }
        }
        catch (Exception ex)
        {
            // Errors are swallowed after reporting, so the Task completes normally whether or not
            // the record was written.
            AppCenterHelper.TrackCrashes(ex, "QRmeService", "UpdateQrsContentForWatch");
        }
    }
}
