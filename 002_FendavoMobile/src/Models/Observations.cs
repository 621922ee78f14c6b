/*
 * Builds the observation-service URLs, mostly from the inherited BaseUrl, the observation segment
 * from Helper.CacheStorageHelper, and a path and query. Guids are appended through their default
 * ToString, which gives the hyphenated 36-character form. Bools are appended through
 * bool.ToString, which gives "True" or "False". The last two methods append their paths to BaseUrl
 * without that segment.
 */
using System;

namespace Fendavo.Mobile.Models
{
    public class Observations : URL
    {
        /// <summary>
        /// showNewImages true yields "...&amp;showNewImages=True", with a capital T.
        /// </summary>
        public string ObservationGroups(string CurrentUserId, bool showNewImages)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observationgroups" + "?accountId=" + CurrentUserId + "&showNewImages="+ showNewImages;
        }

        public string PostObservationRecord(Guid observationId, string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observations/" + observationId + "/records?accountId=" + CurrentUserId;
        }

        public string ObservationCodes(string LanguageCode)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observationcodes/" + LanguageCode;
        }

        public string EditObservationGroupsShortcuts
        {
            get => BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/configuration/observationgroups";
        }

        /// <summary>
        /// Returns the same string as PostObservationUnits; PostObservationRecord differs only by
        /// its added accountId query.
        /// </summary>
        public string GetObservationUnits(Guid observationId)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observations/" + observationId + "/records";
        }

        public string PostObservationUnits(Guid observationId)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observations/" + observationId + "/records";
        }

        /// <summary>
        /// channel=0 is fixed in the query. GetOcrRecords and OcrRecordNumber both send it, but
        /// UpdateOcrRecord does not.
        /// </summary>
        public string GetOcrRecords(string CurrentAccountId, string observationId, string recordNumber)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observations/verificationrecords" + "?channel=0&accountId=" + CurrentAccountId + "&observationId=" + observationId + "&recordNumber=" + recordNumber;
        }

        public string UpdateOcrRecord(string recordNumber, string CurrentAccountId)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observations/verificationrecords" + "?recordNumber=" + recordNumber + "&accountId=" + CurrentAccountId;
        }

        public string OcrRecordNumber(string CurrentAccountId, string observationId)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observations/verificationindicator" + "?channel=0&accountId=" + CurrentAccountId + "&observationId=" + observationId;
        }

        /// <summary>
        /// The account id goes in the path here, not in an accountId query as in most methods of
        /// this class.
        /// </summary>
        public string CheckForObservationsUpdate(string AccountId)
        {
            return BaseUrl + Helper.CacheStorageHelper.ObservationBaseUrl + "/observations/getcurrentuserobservationstate/" + AccountId;

        }

        /// <summary>
        /// Uses interpolation for the observation id and concatenation for the account id. The
        /// result starts from BaseUrl followed directly by "/goals".
        /// </summary>
        public string GetWeightGoals(string AccountId,string observationid)
        {
            return BaseUrl + $"/goals/GetGoal/{observationid}?accountId=" + AccountId ;

        }

        public string GetObservationRecordTileDetails(string vitalSignsCode, string CurrentAccountId)
        {
            return BaseUrl + "vitalsignv2/ObservationRecords/V3?vitalSignsCode=" + vitalSignsCode + "&accountId=" + CurrentAccountId;
        }
    }
}
