using System;
using Flurl;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService
{
    public class WebContstants
    {
        /// <summary>
        /// These are subdomain labels. Each is spliced between the scheme prefix and FullURL, so it
        /// must be a valid host label when the variable is unset.
        /// </summary>
        public const string IntermittentFasting = "intermittent-fasting";
        public const string Feed = "feed";
        public const string JohnshopkinsConsent = "johnshopkinsconsent";
        public const string Quickshare = "quickshare";
        public const string IVF = "ivf";
        public const string Emojiblast = "emojiblast";
        public const string Immunization = "immunization";
        public const string FriendsCircles = "friendscircles";
        public const string Affiliateprogram = "affiliateprogram";
        public const string IVFQuestionaire = "ivfquestionaire";
        public const string MyDoctors = "mydoctors";
        public const string STIViewer = "stlviewer";
        public const string MyNetwork = "mynetwork";
        public const string ClinicQR = "clinicqr";
        public const string Onboarding = "onboarding";
        public const string Growthbook = "growth-book";
        public const string KeyFeatures = "key-features";
        public const string InAppPurchase = "inapp-purchase";
        public const string PeriodTracker = "period-tracker";
        public const string Pregnancy = "pregnancy";
        public const string MyPregnancy = "mypregnancy";
        public const string VitalSigns = "vital-signs";
        public const string Reminders = "reminders";
        public const string WalletManagement = "walletmanagement";
        public const string Journals = "journals";
        public const string Appointment = "appointment";
        public const string Dashboard = "dashboard";
        public const string About = "about";
    }

    public class WebEnvironmentBuilderServices
    {
        /// <summary>
        /// Created during the outer type's static initialisation. Its feature strings are computed
        /// at that moment and are not rebuilt if the environment variable changes later.
        /// </summary>
        public static WebEnvironmentBuilder webEnvironmentBuilder = new WebEnvironmentBuilder();
        public class WebEnvironmentBuilder : WebEnvironmentBuilderServices
        {

         /// <summary>
         /// Stage label spliced between ".web" and the domain; as an empty string it yields
         /// ".web.fendavo.example".
         /// </summary>
         static public string WebEnvironmentStage()
          {
                return "";
          }

            /// <summary>
            /// The variable is read once at type initialisation. When it is set, the prefix is its
            /// value followed directly by "web/", so the value must end with "/"; otherwise the
            /// prefix is the plain https scheme.
            /// </summary>
            private static string https { get; set; } = System.Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") is string server ? server + "web/" : "https://";
            /// <summary>
            /// fendavoURL and web are empty exactly when the variable is set, leaving only the
            /// stage label for FullURL.
            /// </summary>
            private static string fendavoURL { get; set; }  = System.Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") == null ? ".fendavo.example" : "";
            private static string web { get; set; }  = System.Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") == null ? ".web" : "";
         /// <summary>
         /// Static initializers run in textual order, so https, fendavoURL and web must stay
         /// declared above this line or they would still be null here. Example: ".web" + "" +
         /// ".fendavo.example" gives ".web.fendavo.example".
         /// </summary>
         private static string FullURL = Url.Combine(web+ WebEnvironmentStage()+ fendavoURL).ToString();


           public string IntermittentFasting = https + WebContstants.IntermittentFasting + FullURL + "/#";
            /// <summary>
            /// Example with the variable set: the server value + "web/" + "feed" + "/#", with no
            /// domain in between.
            /// </summary>
            public string Feed = https + WebContstants.Feed + FullURL + "/#";
            public string JohnshopkinsConsent = https + WebContstants.JohnshopkinsConsent + FullURL + "/#";
            public string Quickshare = https + WebContstants.Quickshare + FullURL + "/#";
            public string IVF = https + WebContstants.IVF + FullURL;
            public string Emojiblast = https + WebContstants.Emojiblast + FullURL + "/#";
            public string Immunization = https + WebContstants.Immunization + FullURL + "/#";
            public string FriendsCircles = https + WebContstants.FriendsCircles + FullURL + "/#";
            public string Affiliateprogram = https + WebContstants.Affiliateprogram + FullURL + "/#";
           public string IVFQuestionaire = https + WebContstants.IVFQuestionaire + FullURL + "/#";
            public string MyDoctors = https + WebContstants.MyDoctors + FullURL + "/#";
            public string STIViewer = https + WebContstants.STIViewer + FullURL + "/#";
            public string MyNetwork = https + WebContstants.MyNetwork + FullURL;
            public string ClinicQR = https + WebContstants.ClinicQR + FullURL;
            public string GrowthBook = https + WebContstants.Growthbook + FullURL + "/#";
            public string Reminders = https + WebContstants.Reminders + FullURL + "/#";
            public string KeyFeatures = https + WebContstants.KeyFeatures + FullURL + "/#";
            public string Onboarding = https + WebContstants.Onboarding + FullURL + "/#";
            public string InAppPurchase = https + WebContstants.InAppPurchase + FullURL + "/#";
            public string PeriodTracker = https + WebContstants.PeriodTracker + FullURL + "/#";
            public string Pregnancy = https + WebContstants.Pregnancy + FullURL + "/#";
            public string MyPregnancy = https + WebContstants.MyPregnancy + FullURL + "/#";
            public string VitalSigns = https + WebContstants.VitalSigns + FullURL + "/#";
            public string WalletManagement = https + WebContstants.WalletManagement + FullURL;
            /// <summary>
            /// Same host as WalletManagement but with no scheme, e.g.
            /// "walletmanagement.web.fendavo.example".
            /// </summary>
            public string WalletBase = "" + WebContstants.WalletManagement + FullURL;
            public string Journals = https + WebContstants.Journals + FullURL + "/#";
            public string Appointment = https + WebContstants.Appointment + FullURL;
            public string Dashboard = https + WebContstants.Dashboard + FullURL + "/#";
            public string About = https + WebContstants.About + FullURL;
        }
    }
}
