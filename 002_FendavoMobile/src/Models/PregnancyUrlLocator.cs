/*
 * Groups the URL builders for journals, symptoms, moods and pregnancy profiles.
 * PregnancyUrlLocator creates one instance of each builder when it is constructed and exposes them
 * as public fields, so callers reach, for example, locator.Journals.CreateJournal through one
 * object. Journals and Pregnancy prepend a service segment read from Helper.CacheStorageHelper.
 * Symptoms and Moods instead append fixed "symptoms/" and "moods/" paths straight after BaseUrl.
 * Only the journal name is percent-encoded; all other values are concatenated as given.
 */
using System;

namespace Fendavo.Mobile.Models
{
    public class PregnancyUrlLocator : URL
    {
        /// <summary>
        /// These are public, non-readonly fields: each locator gets its own new builders, and a
        /// caller may replace any of them.
        /// </summary>
        public Journals Journals = new Journals();
        public Symptoms Symptoms = new Symptoms();
        public Moods Moods = new Moods();
        public Pregnancy Pregnancy = new Pregnancy();
    }

    public class Journals : URL
    {
        public string GetJournalsByCurrentUserId(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/journals?accountId=" + CurrentUserId;
        }

        public string GetSingleJournalByJournalId(string JournalId)
        {
            return BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/journals/" + JournalId;
        }

        public string GetJournalsPostsByCurrentUserIdAndJournalId(string CurrentUserId, string JournalId)
        {
            return BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/posts?accountId=" + CurrentUserId + "&journalId=" + JournalId;
        }

        public string GetSingleJournalPostByJournalPostId(string JournalPostId)
        {
            return BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/posts/" + JournalPostId;
        }

        public string GetJournalsTagsByCurrentUserId(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/tags?accountId=" + CurrentUserId;
        }

        public string CreateJournal
        {
            get => BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/journals";
            // The empty private setter discards writes, and the getter rebuilds the URL on each
            // read; the same holds for every property here that has such a setter.
            private set { }
        }

        public string CreateJournalPost
        {
            get => BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/posts";
            private set { }

        }

        public string UpdateJournalNameByJournalId(string JournalUpdatedName, string JournalId)
        {
            // Uri.EscapeDataString percent-encodes the new name, so "Week 12 notes" becomes
            // "Week%2012%20notes". A null name makes it throw ArgumentNullException.
            return BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/journals/" + JournalId +"?name=" + Uri.EscapeDataString(JournalUpdatedName);
        }

        public string UpdateJournalPostByJournalPostId(string JournalPostId)
        {
            return BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/posts/" + JournalPostId;
        }

        /// <summary>
        /// Deletion goes through the bulkoperations path rather than a per-journal URL.
        /// DeleteJournalPost, DeleteSymptoms and DeleteMoods follow the same pattern.
        /// </summary>
        public string DeleteJournal
        {
            get => BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/journals/bulkoperations";
            private set { }
        }

        public string DeleteJournalPost
        {
            get => BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/posts/bulkoperations";
            private set { }
        }

        public string UploadPostCoverImage
        {
            get => BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/images";
            private set { }
        }

        /// <summary>
        /// This property is expression-bodied with no setter, so it is read-only, unlike the other
        /// properties in this class.
        /// </summary>
        public string GetStoryPosts => BaseUrl + Helper.CacheStorageHelper.JournalsBaseUrl + "/feed";

    }


    public class Symptoms : URL
    {
        /// <summary>
        /// Both DateTimes use the round-trip "O" format without conversion, so the suffix depends
        /// on Kind. Utc gives "Z", Local gives a "+hh:mm" or "-hh:mm" offset, and Unspecified gives
        /// no suffix.
        /// </summary>
        public string GetSymptomsByFeelingParamter(string CurrentUserId, DateTime FeltAfterDateTime, DateTime FeltBeforeDateTime)
        {
            return BaseUrl + "symptoms/symptoms?accountId=" + CurrentUserId + "&feltAfter="+ FeltAfterDateTime.ToString("O") + "&feltBefore="+ FeltBeforeDateTime.ToString("O");
        }

        public string CreateSymptoms
        {
            get => BaseUrl + "symptoms/symptoms";
            private set { }
        }

        public string DeleteSymptomsBySymptomsId(string SymptomsId)
        {
            return BaseUrl + "symptoms/symptoms/" + SymptomsId;
        }

        public string GetSymptomsBySymptomsId(string SymptomsId)
        {
            return BaseUrl + "symptoms/symptoms/" + SymptomsId;
        }

        public string DeleteSymptoms
        {
            get => BaseUrl + "symptoms/symptoms/bulkoperations";
            private set { }
        }

        public string GetSymptomsCatalog
        {
            get => BaseUrl + "symptoms/symptoms/catalog";
            private set { }
        }

    }


    public class Moods : URL
    {
        /// <summary>
        /// Both bounds are converted with ToUniversalTime before "O" formatting, so the text always
        /// ends in "Z". For that conversion, an Unspecified value is treated as local time.
        /// </summary>
        public string GetMoodsByDurationDate(string CurrentUserId, DateTime FromDateTime, DateTime ToDateTime)
        {
            return BaseUrl + "moods/moods?accountId=" + CurrentUserId + "&fromDate=" + FromDateTime.ToUniversalTime().ToString("O") + "&toDate=" + ToDateTime.ToUniversalTime().ToString("O");
        }

        public string CreateMoods
        {
            get => BaseUrl + "moods/moods";
            private set { }
        }

        /// <summary>
        /// GetMoodsByMoodsId and DeleteMoodsByMoodsId return the same "moods/moods/{id}" URL, as do
        /// the get and delete methods in Symptoms.
        /// </summary>
        public string GetMoodsByMoodsId(string MoodsId)
        {
            return BaseUrl + "moods/moods/" + MoodsId;
        }

        public string DeleteMoodsByMoodsId(string MoodsId)
        {
            return BaseUrl + "moods/moods/" + MoodsId;
        }

        public string DeleteMoods
        {
            get => BaseUrl + "moods/moods/bulkoperations";
            private set { }
        }

        public string GetMoodsCatalog
        {
            get => BaseUrl + "moods/moods/catalog";
            private set { }
        }

    }

    public class Pregnancy : URL
    {
        public string GetPregnancyJourney
        {
            get => BaseUrl + Helper.CacheStorageHelper.PregnancyBaseUrl + "/journey";
            private set { }
        }

        public string GetPregnancyProfiles(string CurrentUserId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PregnancyBaseUrl + "/pregnancyprofiles?accountId=" + CurrentUserId;
        }

        public string CreatePregnancyProfile
        {
            get => BaseUrl + Helper.CacheStorageHelper.PregnancyBaseUrl + "/pregnancyprofiles";
            private set { }
        }

        /// <summary>
        /// Getting, deleting and updating a profile all produce "/pregnancyprofiles/{id}" under the
        /// pregnancy segment.
        /// </summary>
        public string GetPregnancyProfileByPregnancyProfileId(string PregnancyProfileId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PregnancyBaseUrl + "/pregnancyprofiles/" + PregnancyProfileId;
        }

        public string DeletePregnancyProfileByPregnancyProfileId(string PregnancyProfileId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PregnancyBaseUrl + "/pregnancyprofiles/" + PregnancyProfileId;
        }

        public string UpdatePregnancyProfileByPregnancyProfileId(string PregnancyProfileId)
        {
            return BaseUrl + Helper.CacheStorageHelper.PregnancyBaseUrl + "/pregnancyprofiles/" + PregnancyProfileId;
        }
    }
}
