/*
 * Produces the URLs for the medicines service. Every method joins the inherited BaseUrl, the
 * medicines segment from Helper.CacheStorageHelper and an "/api/medicines" path, then appends
 * medicine and account ids without escaping. Several methods yield identical strings: reading and
 * adding intakes share one, and reading, editing and deleting one medicine share another. The same
 * string therefore serves each of those calls.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Models
{
    public class Medicines : URL
    {
        /// <summary>
        /// The int mode is written as decimal text, so CurrentUserId "u1" with mode 2 gives
        /// "...?accountId=u1&amp;mode=2".
        /// </summary>
        public string GetMedicinesByCurrentUserId(string CurrentUserId, int mode)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + $"/api/medicines?accountId=" + CurrentUserId+$"&mode="+mode;
        }

        /// <summary>
        /// The query is built from the account, treatment and stage ids, the last two as
        /// tags.TreatmentId and tags.StageId. A null id leaves its value empty, because string
        /// concatenation treats null as "".
        /// </summary>
        public string GetMedicinesTags(string AccountId, string Category, string TreatmentId, string StageId)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines?accountId=" + AccountId + "&tags.TreatmentId=" + TreatmentId + "&tags.StageId=" + StageId;
        }

        public string GetMedicineByCurrentUserIdAndMedicineId(string CurrentUserId, string MedicineId)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines/" + MedicineId + "?accountId=" + CurrentUserId;
        }

        public string GetTakesOFMedicineByCurrentUserIdAndMedicineId(string CurrentUserId, string MedicineId)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines/" + MedicineId + "/intakes" + "?accountId=" + CurrentUserId;
        }

        public string CreateMedicineByCurrentUserId(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines" + "?accountId=" + CurrentUserId;
        }

        public string AddTakeOFMedicineByCurrentUserIdAndMedicineId(string CurrentUserId, string MedicineId)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines/" + MedicineId + "/intakes" + "?accountId=" + CurrentUserId;
        }

        public string EditMedicineByCurrentUserIdAndMedicineId(string CurrentUserId, string MedicineId)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines" + "/" + MedicineId + "?accountId=" + CurrentUserId;
        }

        public string DeleteMedicineByCurrentUserIdAndMedicineId(string CurrentUserId, string MedicineId)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines" + "/" + MedicineId + "?accountId=" + CurrentUserId;
        }

        /// <summary>
        /// Uses the same MedicinesLookup path as CreateVitalSignsMedicineLookups, with an extra
        /// vitalSignCode filter after the account id.
        /// </summary>
        public string GetVitalSignsMedicineLookups(string CurrentUserId, string vitalSignCode)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines/MedicinesLookup" + "?accountId=" + CurrentUserId + "&vitalSignCode=" + vitalSignCode;
        }

        public string CreateVitalSignsMedicineLookups(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines/MedicinesLookup" + "?accountId=" + CurrentUserId;
        }

        /// <summary>
        /// Unlike every other method here, it takes no account id and adds no query.
        /// </summary>
        public string GetMedicineList()
        {
            return BaseUrl + Helper.CacheStorageHelper.MedicinesBaseUrl + "/api/medicines/lookupautocomplete";
        }
    }
}
