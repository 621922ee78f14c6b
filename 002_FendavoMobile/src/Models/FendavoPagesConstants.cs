/*
 * Names app pages by string keys and turns a deep-link address into one such key.
 */
namespace Fendavo.Mobile.Models
{
    public class FendavoPagesConstants
    {
        /// <summary>
        /// These keys are instance fields, not constants, so reading them needs an object of this
        /// class; each value equals its field name except VaccinesList, which holds
        /// "VaccineWebView".
        /// </summary>
        public string MedicinesList = "MedicinesList";
        public string HealthRemindersList = "HealthRemindersList";
        public string Recent = "Recent";
        public string MyFamily = "MyFamily";
        public string MedicalCasesList = "MedicalCasesList";
        public string VaccinesList = "VaccineWebView";
        public string PeriodTrackerDetails = "PeriodTrackerDetails";
        public string MyUserProfile = "MyUserProfile";
        public string ShareWithNonFendavo = "ShareWithNonFendavo";
        public string Feed = "Feed";
        public string CreatePost = "CreatePost";
        public string SelectLanguage = "SelectLanguage";
        public string MyPhysicians = "MyPhysicians";
        public string PurchaseProductsList = "PurchaseProductsList";

        public static string AndroidDeepLinkPageName(string UriPageName)
        {
            string subPage = UriPageName.Contains("halzaprod://") ? UriPageName.Replace("halzaprod://", "") : UriPageName;
            if (!subPage.Contains("/"))
                return subPage;
            else
                return subPage.Replace("/", "");
        }
    }
}
