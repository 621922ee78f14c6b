/*
 * Builds the backend addresses the app calls, with one class per service area. Every address joins
 * the shared BaseUrl, a per-service segment read from CacheStorageHelper, and a fixed path holding
 * the caller's arguments, and it is composed again on every call rather than cached. BaseUrl is a
 * single static value for the whole hierarchy, written by the URL constructor. All service objects
 * are created before the first static field of URL is read, and the first of them, a Subscription,
 * already runs that constructor, so the base is set before any builder on those objects is used.
 */
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Models
{
    public class URL
    {
        /// <summary>
        /// This configuration address is a fixed constant and, unlike the other addresses here,
        /// does not pass through BaseUrl.
        /// </summary>
        public const string EnvironmentBuilderURL = "https://config-service.example/api/configurations/options";

        /// <summary>
        /// Being static, one value is shared by URL and all its subclasses; being protected, only
        /// the hierarchy can read or write it.
        /// </summary>
        protected static string BaseUrl { get; set; }

        public URL()
        {
            // Each construction reads FENDAVO_SERVER_URL again and overwrites the shared base,
            // using the fixed fallback when the variable is unset. No separator is added before
            // the next segment, so the base needs its own trailing slash, as the fallback has.
            BaseUrl = System.Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") ?? "https://backend.example/";
        }

        //Subscription
        public static Subscription Subscription = new Subscription();

        //Medical
        public static Medical Medical = new Medical();

        //FileManager
        public static FileManager FileManager = new FileManager();
        /// <summary>
        /// Each service object is a public static field created once during URL's static
        /// initialization, and all callers share these instances.
        /// </summary>
        public static Persons Persons = new Persons();
        public static Observations Observations = new Observations();
        public static Reminders Reminders = new Reminders();
        public static Medicines Medicines = new Medicines();
        public static IVF IVF = new IVF();
        public static PregnancyUrlLocator PregnancyUrlLocator = new PregnancyUrlLocator();
        public static Groups Groups = new Groups();
        public static Feeds Feeds = new Feeds();
        public static EmojiBlast EmojiBlast = new EmojiBlast();
        public static HealthConditionsUrl HealthConditions = new HealthConditionsUrl();
        public static Allergiess Allergiess = new Allergiess();
        public static MyFendavoPassQrMe myFendavoPassQrMe = new MyFendavoPassQrMe();
        public static ObjectReferences ObjectReferences = new ObjectReferences();
        public static VitalSignSettings vitalSignSettings = new VitalSignSettings();
        public static IFSettings ifSettings = new IFSettings();
        public static JHSettings JHSettings = new JHSettings();
        public static AddConnectedWatch addConnectedWatchToUser = new AddConnectedWatch();
        public static LanguageServiceUrl LanguageService = new LanguageServiceUrl();
        public static OrganDonations OrganDonations = new OrganDonations();
    }
    public class Feeds : URL
    {
        /// <summary>
        /// For example, with base B, segment S and accountId 7 this gives B + S +
        /// "/feeds/notifications?accountId=7"; a null accountId leaves the query value empty.
        /// </summary>
        public string GetFeedsNotifications(string accountId) => $"{BaseUrl}{CacheStorageHelper.FeedsBaseUrl}/feeds/notifications?accountId={accountId}";
    }

    public class EmojiBlast : URL
    {
        public string GetEmojiBlastNotifications(string accountId) => $"{BaseUrl}{CacheStorageHelper.EmojiBlastBaseUrl}/emojiblast/notifications?accountId={accountId}";
    }

    public class HealthConditionsUrl : URL
    {
        /// <summary>
        /// accountId goes into the path and culture into the query, both inserted as given; the
        /// list variant adds "/list", and the save address is the same path without the query.
        /// </summary>
        public string GetHealthConditions(string accountId, string culture) => $"{BaseUrl}{CacheStorageHelper.HealthConditionsBaseUrl}/healthconditions/{accountId}?culture={culture}";
        public string GetHealthConditionsList(string accountId) => $"{BaseUrl}{CacheStorageHelper.HealthConditionsBaseUrl}/healthconditions/{accountId}/list";
        public string SaveNewHealthConditions(string accountId) => $"{BaseUrl}{CacheStorageHelper.HealthConditionsBaseUrl}/healthconditions/{accountId}";
        /// <summary>
        /// Takes no id, so the record to delete is not identified in the address itself.
        /// </summary>
        public string DeleteHealthConditions() => BaseUrl + CacheStorageHelper.HealthConditionsBaseUrl + "/healthconditions/delete";
    }

    public class Allergiess : URL
    {
        /// <summary>
        /// Saving and listing produce the identical address for an account, while deletion
        /// addresses a single item by allergy id.
        /// </summary>
        public string SaveAllergiess(string accountId) => $"{BaseUrl}{CacheStorageHelper.AllergyBaseUrl}/allergies/{accountId}";
        public string GetAllAllergies(string accountId) => $"{BaseUrl}{CacheStorageHelper.AllergyBaseUrl}/allergies/{accountId}";
        public string DeleteAlleriges(string allergyId) => $"{BaseUrl}{CacheStorageHelper.AllergyBaseUrl}/allergies/item/{allergyId}";
    }

    public class MyFendavoPassQrMe : URL
    {
        /// <summary>
        /// accountName is percent-encoded and null becomes empty text, e.g. "x y" becomes
        /// accountName=x%20y; accountId is inserted as given.
        /// </summary>
        public string GetQRmeCodes(string accountId, string accountName) => $"{BaseUrl}{CacheStorageHelper.PersonsBaseUrl}/qrme/{accountId}?accountName={System.Uri.EscapeDataString(accountName ?? string.Empty)}";
        public string UpdateShowQRmeToggleStatus() => BaseUrl + CacheStorageHelper.PersonsBaseUrl + "/qrme/showtoggle";
    }

    public class VitalSignSettings : URL
    {
        /// <summary>
        /// Creating and reading share one address per account; deletion adds the name and two modes
        /// as query values.
        /// </summary>
        public string CreateVitalSignsSettings(string accountId) => $"{BaseUrl}{CacheStorageHelper.SettingBaseUrl}/vitalsignssettings/{accountId}";
        public string GetVitalSignsDataFromSettingAPI(string accountId) => $"{BaseUrl}{CacheStorageHelper.SettingBaseUrl}/vitalsignssettings/{accountId}";
        /// <summary>
        /// Not tied to an account: version and channel are placed in the query without encoding.
        /// </summary>
        public string IsForceUpdateFromSettingAPI(string version, string channel) => $"{BaseUrl}{CacheStorageHelper.SettingBaseUrl}/forceupdate?version={version}&channel={channel}";
        /// <summary>
        /// Only name is encoded, with null sent as empty; mode1 and mode2 are inserted as given and
        /// must already be valid query text.
        /// </summary>
        public string DeleteVitalSignsSettings(string accountId, string name, string mode1, string mode2) => $"{BaseUrl}{CacheStorageHelper.SettingBaseUrl}/vitalsignssettings/{accountId}?name={System.Uri.EscapeDataString(name ?? string.Empty)}&mode1={mode1}&mode2={mode2}";
    }

    public class IFSettings : URL
    {
        /// <summary>
        /// The token travels in the query string rather than in the path.
        /// </summary>
        public string GetIFValues(string tokenId) => $"{BaseUrl}{CacheStorageHelper.SettingBaseUrl}/intermittentfasting?tokenId={tokenId}";
    }

    public class LanguageServiceUrl : URL
    {
        /// <summary>
        /// Uses the persons segment, as the QR addresses do, rather than a segment of its own.
        /// </summary>
        public string PUTLanguageAPI() => BaseUrl + CacheStorageHelper.PersonsBaseUrl + "/persons/language";
    }

    /// <summary>
    /// Groups, JHSettings and AddConnectedWatch declare no addresses, so their static instances on
    /// URL expose only inherited members.
    /// </summary>
    public class Groups : URL
    {
    }

    public class JHSettings : URL
    {
    }

    public class AddConnectedWatch : URL
    {
    }

    public class OrganDonations : URL
    {
        //Service
        public string GetTransplantRegistry(string accountId) => BaseUrl + CacheStorageHelper.OrganDonationsBaseUrl + "/api/TransplantRegistry/V2/" + accountId;
        /// <summary>
        /// Saving uses the unversioned path while reading uses the V2 path; with + concatenation a
        /// null accountId leaves the path ending in a slash.
        /// </summary>
        public string SaveTransplantRegistry(string accountId) => BaseUrl + CacheStorageHelper.OrganDonationsBaseUrl + "/api/TransplantRegistry/" + accountId;
    }
    /// <summary>
    /// Fixed addresses are exposed as properties and addresses with arguments as methods, all under
    /// the subscription segment.
    /// </summary>
    public class Subscription : URL
    {
        //Service

        public string Salescatalog
        {
            get
            {
                return BaseUrl + CacheStorageHelper.SubscriptionBaseUrl + "/subscription/salescatalog";
            }
            // The empty private setter discards any value, so reads always return the getter's
            // composed address; the other setters of this shape in the file behave the same way.
            private set { }
        }

        public string GetSubscriptionAssigned
        {
            get
            {
                return BaseUrl + CacheStorageHelper.SubscriptionBaseUrl + "/applicationfeatures";
            }
            private set { }
        }

        /// <summary>
        /// The subscription type becomes a path segment and the channel a query value, e.g. ("T",
        /// "C") ends in "/salescatalog/T/purchasereceipt?channel=C".
        /// </summary>
        public string Purchasereceipt(string SubscriptionType, string Channel) => $"{BaseUrl}{CacheStorageHelper.SubscriptionBaseUrl}/subscription/salescatalog/{SubscriptionType}/purchasereceipt?channel={Channel}";

        public string Subscriptions
        {
            get
            {
                return BaseUrl + CacheStorageHelper.SubscriptionBaseUrl + "/subscriptions";
            }
        }
        /// <summary>
        /// Always filters on agreements with status Active; only the account id varies.
        /// </summary>
        public string ActiveSubscriptions(string id) => $"{BaseUrl}{CacheStorageHelper.SubscriptionBaseUrl}/agreements?accountId={id}&status=Active";
        public string SubscriptionsSalescatalog
        {
            get
            {
                // The channel value is fixed inside the string here, whereas Purchasereceipt takes
                // it as an argument.
                return BaseUrl + CacheStorageHelper.SubscriptionBaseUrl + "/salescatalog?channel=apple";
            }
            private set { }
        }
        public string CheckForPermissionsUpdate
        {
            get
            {
                // Points at the cached features path, a separate address from
                // GetSubscriptionAssigned.
                return BaseUrl + CacheStorageHelper.SubscriptionBaseUrl + "/cachedapplicationfeatures";
            }
            private set { }
        }
        public string SubscriptionsAgreementsV2
        {
            get
            {
                return BaseUrl + CacheStorageHelper.SubscriptionBaseUrl + "/familymember/license";
            }
        }
        /// <summary>
        /// The id is appended with +, so null yields a query ending in "AccountID=".
        /// </summary>
        public string GetLicenseCount(string CurrentUserId) => BaseUrl + CacheStorageHelper.SubscriptionBaseUrl + "/license?AccountID=" + CurrentUserId;

    }

    /// <summary>
    /// File-manager addresses put folder ids in the path, and the storage-settings call passes the
    /// account id as a query value.
    /// </summary>
    public class FileManager : URL
    {

        public string GetUserStorageLocationFM(string id) => BaseUrl + CacheStorageHelper.FileManagerBaseUrl + "/api/Settings?AccountId=" + id;
        public string CreateFolderFM
        {
            get
            {
                return BaseUrl + CacheStorageHelper.FileManagerBaseUrl + "/records";
            }
        }
        public string GetAllFoldersFM(string CurrentUserId) => $"{BaseUrl}{CacheStorageHelper.FileManagerBaseUrl}/records/{CurrentUserId}/folder";
        /// <summary>
        /// Expression-bodied properties like this one are also composed again on every read.
        /// </summary>
        public string GetStorageLocation => BaseUrl + CacheStorageHelper.FileManagerBaseUrl + "/supportedStorageLocations";
        public string SelectedStorageLocation => BaseUrl + CacheStorageHelper.FileManagerBaseUrl + "/selectstoragelocations";
        public string GetAllFilesFM(string MedicalFolderId, string AccountId) => BaseUrl + CacheStorageHelper.FileManagerBaseUrl + "/Records/" + MedicalFolderId;
        /// <summary>
        /// Uploads target the folder's file subresource, e.g. folder 9 gives ".../Records/9/file".
        /// </summary>
        public string UploadFileFM(string MedicalFolderId) => $"{BaseUrl}{CacheStorageHelper.FileManagerBaseUrl}/Records/{MedicalFolderId}/file";

    }

    /// <summary>
    /// Case folders live under persons/{account}/health/medicalcases, while single records live
    /// under medicalrecords/{id}.
    /// </summary>
    public class Medical : URL
    {
        //Service
        public string CreateFolder(string CurrentUserId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/persons/{CurrentUserId}/health/medicalCases";
        public string GetAllFolders(string CurrentUserId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/persons/{CurrentUserId}/health/medicalcases";
        public string DeleteFolder(string CurrentUserId, string MedicalFolderId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/persons/{CurrentUserId}/health/medicalcases/{MedicalFolderId}";
        /// <summary>
        /// DeleteFile, MoveFile, EditUploadFileContent and GetMedicalRecordById return this same
        /// address for a given id, so the URL alone does not tell these operations apart.
        /// </summary>
        public string DeleteFile(string MedicalFileId) => BaseUrl + CacheStorageHelper.MedicalRecordsBaseUrl + "/medicalrecords/" + MedicalFileId;
        public string MoveFile(string MedicalFileId) => BaseUrl + CacheStorageHelper.MedicalRecordsBaseUrl + "/medicalrecords/" + MedicalFileId;
        public string UploadFile
        {
            get
            {
                return BaseUrl + CacheStorageHelper.MedicalRecordsBaseUrl + "/medicalrecords";
            }
            private set
            {

            }
        }
        /// <summary>
        /// Produces medicalrecords/{id}/file, the same shape DownloadFile builds from a file id.
        /// </summary>
        public string EditUploadFile(string MedicalFolderId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/medicalrecords/{MedicalFolderId}/file";
        public string EditUploadFileContent(string MedicalFileId) => BaseUrl + CacheStorageHelper.MedicalRecordsBaseUrl + "/medicalrecords/" + MedicalFileId;
        /// <summary>
        /// Lists records by case id and account id as query values; the next method filters by
        /// folder name instead, which is inserted without encoding.
        /// </summary>
        public string GetAllFiles(string MedicalFolderId, string AccountId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/medicalrecords?medicalcaseId={MedicalFolderId}&accountId={AccountId}";
        public string GetAllFilesByFolderName(string foldername, string AccountId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/medicalrecords?FolderName={foldername}&accountId={AccountId}";
        public string GetFileThumbnail(string MedicalFileId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/medicalrecords/{MedicalFileId}/thumbnail";
        public string DownloadFile(string MedicalFileId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/medicalrecords/{MedicalFileId}/file";
        public string UpdateFolderName(string AccountId, string MedicalFolderId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/persons/{AccountId}/health/medicalcases/{MedicalFolderId}";
        /// <summary>
        /// systemTags and AccountId are both inserted as given, without encoding.
        /// </summary>
        public string GetFileUrlBySystemTags(string systemTags, string AccountId) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/medicalrecords?accountId={AccountId}&systemTags={systemTags}";
        public string GetStorageLocation
        {
            get
            {
                return BaseUrl + CacheStorageHelper.MedicalRecordsBaseUrl + "/storagelocations";
            }
        }

        /// <summary>
        /// Account and region are both query values here, whereas the file-manager variant is a
        /// property with no arguments.
        /// </summary>
        public string SelectedStorageLocation(string id, string SelectedRegion) => $"{BaseUrl}{CacheStorageHelper.MedicalRecordsBaseUrl}/selectstoragelocations?AccountId={id}&Region={SelectedRegion}";
        public string GetUserStorageLocation(string id) => BaseUrl + CacheStorageHelper.MedicalRecordsBaseUrl + "/userstoragelocations?AccountId=" + id;
        /// <summary>
        /// Vaccine images use a fixed upload address with no account or record id.
        /// </summary>
        public string UploadVaccineImage() => BaseUrl + CacheStorageHelper.MedicalRecordsBaseUrl + "/images/vaccines";
        public string GetMedicalRecordById(string id) => BaseUrl + CacheStorageHelper.MedicalRecordsBaseUrl + "/medicalrecords/" + id;
    }
}
