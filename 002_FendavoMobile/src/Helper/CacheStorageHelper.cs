/*
 * Holds app-wide state as static members. In-memory flags, selected dates, lists and service base
 * URLs last only as long as the process. Get/set method pairs over MAUI Preferences keep values
 * across launches. Each persisted value has a setter overload taking the value and a parameterless
 * getter that reads the same key, with a default used when nothing has been stored. A few helpers
 * cut an id out of a URL, and one shows an alert on the main page. The account and profile ids
 * stored here are read back by AppCenterHelper and attached to tracked events.
 */
using System;
using System.Collections.Generic;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Fendavo.Mobile.Services.PersonsServices;
using Microsoft.Maui.Storage;
using Application = Microsoft.Maui.Controls.Application;
namespace Fendavo.Mobile.Helper
{
    public class CacheStorageHelper
    {
        /// <summary>
        /// This instance field is read only when an object of the class is created. Every other
        /// member is static or const and does not depend on it.
        /// </summary>
        string? environment = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
        public static bool IsSignInPageOpen { get; set; } = false;
        /// <summary>
        /// Starts as an empty User rather than null, so readers can touch its members before
        /// sign-in fills it.
        /// </summary>
        public static User UserObject { get; set; } = new User();
        public static bool IsPrivacySettingVisable = false;
        /// <summary>
        /// Both lists start empty and are shared by the whole app. Any page that changes them
        /// changes them for every other reader.
        /// </summary>
        public static List<Files> FilesList { get; set; } = new List<Files>();
        public static List<Folders> FoldersList { get; set; } = new List<Folders>();

        public static string ProfilePicture { get; set; } = string.Empty;
        public static bool IsProxyEnabled { get; set; } = false;
        public static bool IsTransplantEnabled { get; set; } = false;
        public static bool IsQRmeEnabled { get; set; } = true;
        public static bool IsQRScannerEnable { get; set; } = false;

        public static bool ContractionsTimerLandingPageNotificationChecked { get; set; } = false;
        /// <summary>
        /// Evaluated once when the type is first initialized, so both dates start at that UTC
        /// instant, not at the time a page opens.
        /// </summary>
        public static DateTime SymptomsSelectedDateTime { get; set; } = DateTime.Now.ToUniversalTime();
        public static DateTime MoodsSelectedDateTime { get; set; } = DateTime.Now.ToUniversalTime();
        public static bool RefreshDBWebView { get; set; } = false;

        public static string FeedsBadgeNoticationBackgroudColor { get; set; } = "#ffffff00";
        public static string EmojiBlastBadgeNoticationBackgroudColor { get; set; } = "#ffffff00";

        public static string ChatBadgeNoticationText { get; set; } = string.Empty;
        public static string FeedsBadgeNoticationText { get; set; } = string.Empty;

        #region Bio FK
        public static bool IsPcrPage = false;
        #endregion

        public static bool IsRefreshWebView = true;
        public static bool IsRefreshDrSearch = false;
        #region Journal helth
        public static bool IsRefreshJH = true;
        public static bool IsRefreshChatlistWebView = true;
        #endregion
        public static string IsProfileWebview = string.Empty;
        public static bool IsSubscriptionView = false;
        public static bool IsCurrentProfileIsFamilyManager = false;
        #region NEW CODE
        public static bool IsMyNetwork = false;
        #endregion
        #region Subscription to manage
        public static bool IsNewSubscriptionCall = false;
        #endregion
        public static bool IsAPICallRequired = false;
        public static bool IsVSOpen = false;
        public static bool IsLanguagePUT = true;
        public static string? NavigateToNewPage = string.Empty;
        public static string? UserSex = string.Empty;
        #region Patch
        public static CurrentUserInfoNew UserInfo { get; set; } = new CurrentUserInfoNew();

        public static string LatestVitalSignSelected { get; set; } = string.Empty;
        /// <summary>
        /// A public static dictionary shared by every caller. Entries persist until someone removes
        /// them or the process ends.
        /// </summary>
        public static Dictionary<string, string> VitalSignsList = new Dictionary<string, string>();
        #endregion
        public static bool isFreshLogin { get; set; } = false;
        /// <summary>
        /// To Allow feature flow by flag
        /// </summary>
        public static bool basicLoadingFeature = true;
        public static bool isExternalLinkOpening = false;
        public static bool IsVitalSignAddOptionChoosenByUser = true;
        #region Services URLs 
        /// <summary>
        /// Being const, these flags are fixed at compile time and cannot be switched while the app
        /// runs.
        /// </summary>
        public const bool IsProduction = true;
        public const bool IsPreProduction = false;
        public const bool IsQcVersion = false;
        public const bool IsProductionUrls = true;
        /// <summary>
        /// These base URLs have no initializer and stay null until something assigns them. Service
        /// calls that build on them need that to happen first.
        /// </summary>
        public static string PersonsBaseUrl { get; set; }
        public static string MedicalRecordsBaseUrl { get; set; }
        public static string FileManagerBaseUrl { get; set; }
        public static string ObservationBaseUrl { get; set; }
        public static string SubscriptionBaseUrl { get; set; }
        public static string TreatmentsBaseUrl { get; set; }
        public static string JournalsBaseUrl { get; set; }
        public static string FeedsBaseUrl { get; set; }
        public static string EmojiBlastBaseUrl { get; set; }
        public static string ObjectReferencesBaseUrl { get; set; }
        public static string SettingBaseUrl { get; set; }
        public static string VitalSignsBaseUrl { get; set; }
        public static string RemindersBaseUrl { get; set; }
        public static string PregnancyBaseUrl { get; set; }
        public static string HealthConditionsBaseUrl { get; set; }
        public static string AllergyBaseUrl { get; set; }
        public static string MedicinesBaseUrl { get; set; }
        public static string OrganDonationsBaseUrl { get; set; }
        public static bool IsFemale { get; set; }
        public static string DateOfBirth { get; set; }
        public static string AdvertisingID { get; set; }
        #endregion


        /// <summary>
        /// This is for when to Popup is opened for the first time
        /// </summary>
        /// <param name="IsFirstOpen"></param>
        public static void IsFirstLaunchEver(bool IsFirstOpen)
        {
            // Every pair below keeps its value in Preferences under the key string written here,
            // not under the method name. Renaming a key would leave values already saved on
            // devices unreachable.
            Preferences.Set("DashBoardLaunch", IsFirstOpen);
        }

        public static bool IsFirstLaunchEver()
        {
            // Defaults to true, so a fresh install counts as the first dashboard launch until
            // false is stored.
            return Preferences.Get("DashBoardLaunch", true);
        }

        public static void VSListType(int type)
        {
            Preferences.Set("VSListType", type);
        }

        public static int VSListType()
        {
            // Returns 1 when no list type has been saved.
            return Preferences.Get("VSListType", 1);
        }

        public static void ConnectedDeviceList(string ConnectedDeviceList)
        {
            Preferences.Set("ConnectedDeviceList", ConnectedDeviceList);
        }

        public static string ConnectedDeviceList()
        {
            // Empty string when no device list has been saved.
            return Preferences.Get("ConnectedDeviceList", "");
        }

        public static void IsLangaugeSelectioRequired(bool IsFirstLaunch)
        {
            Preferences.Set("FirstLaunch", IsFirstLaunch);
        }

        public static bool IsLangaugeSelectioRequired()
        {
            // Uses its own "FirstLaunch" key, separate from "DashBoardLaunch". Language selection
            // and the dashboard popup are tracked independently, and both default to true.
            return Preferences.Get("FirstLaunch", true);
        }

        public static void IsCachedClearedFromUser(bool IsCachedClearedFromUser)
        {
            // The stored key is the exact string "IsCahceClearedFromUser". Reads and writes must
            // keep it character for character.
            Preferences.Set("IsCahceClearedFromUser", IsCachedClearedFromUser);
        }

        public static bool IsCachedClearedFromUser()
        {
            return Preferences.Get("IsCahceClearedFromUser", false);
        }

        #region Biometric
        public static void IsFaceTouchIdEnabled(bool IsEnabled)
        {
            Preferences.Set("BiometricAuthen", IsEnabled);
        }

        public static bool IsFaceTouchIdEnabled()
        {
            // Off until the user turns it on, because the default is false.
            return Preferences.Get("BiometricAuthen", false);
        }
        #endregion

        public static string? LoggedInEmailID { get; set; }

        public static void CurrentSignedInAccountFirstName(string firstName)
        {
            Preferences.Set("firstName", firstName);
        }

        public static string CurrentSignedInAccountFirstName()
        {
            return Preferences.Get("firstName", "");
        }

        public static void SelectedProfileId(Guid? Id)
        {

            // A null Guid? turns into an empty string, which is the same value the getter returns
            // when nothing was stored. Passing null therefore clears the selection.
            Preferences.Set("CurrentAccountId", Id.ToString());
        }

        public static string SelectedProfileId()
        {
            // Read under the key "CurrentAccountId". AppCenterHelper attaches this value to events
            // as "SelectedProfileId".
            return Preferences.Get("CurrentAccountId", "");
        }

        public static void SignedInInAccountId(Guid? Id)
        {
            // As with the profile id, null is stored as an empty string. The value sits under
            // "LoggedInAccountId" and is sent with events as "SignedInUserId".
            Preferences.Set("LoggedInAccountId", Id.ToString());
        }

        public static string SignedInInAccountId()
        {
            return Preferences.Get("LoggedInAccountId", "");
        }

        public static void CurrentIosDeviceNotificationToken(string CurrentIosDeviceNotificationToken)
        {
            Preferences.Set("CurrentIosDeviceNotificationToken", CurrentIosDeviceNotificationToken);
        }

        public static string CurrentIosDeviceNotificationToken()
        {
            return Preferences.Get("CurrentIosDeviceNotificationToken", "");
        }

        public static void IsTutorial(bool IsTutorial)
        {
            Preferences.Set("IsTutorial", IsTutorial);
        }

        public static bool IsTutorial()
        {
            return Preferences.Get("IsTutorial", false);
        }

        public static void SocialTutorialShowingCount(int SocialTutorialShowingCount)
        {
            Preferences.Set("SocialTutorialCountOfViewing", SocialTutorialShowingCount);
        }

        public static int SocialTutorialShowingCount()
        {
            // The count of social tutorial views starts at 1, not 0, when nothing has been saved.
            return Preferences.Get("SocialTutorialCountOfViewing", 1);
        }

        public static void IsOnboardingScreen(bool IsOnboardingScreen)
        {
            Preferences.Set("IsOnboardingScreen", IsOnboardingScreen);
        }

        public static bool IsOnboardingScreen()
        {
            // Defaults to true, so onboarding counts as pending until false is stored.
            return Preferences.Get("IsOnboardingScreen", true);
        }

        #region Trasplant IVF
        public static void IsIVFMenuEnabled(bool IsivfEnabled)
        {
            Preferences.Set("IVFAuthen", IsivfEnabled);
        }

        public static bool IsIVFMenuEnabled()
        {
            // The IVF menu stays hidden until true is stored, and the pregnancy menu below follows
            // the same pattern.
            return Preferences.Get("IVFAuthen", false);
        }
        #endregion
        public static void IsDialogDisabled(bool IsDialogDisabled)
        {
            Preferences.Set("IsDialogDisabled", IsDialogDisabled);
        }
        public static bool IsDialogDisabled()
        {
            return Preferences.Get("IsDialogDisabled", false);
        }

        #region Prenancy Addition
        public static void IsPregnancyMenuEnabled(bool IsPregnancyEnabled)
        {
            Preferences.Set("PregnancyAuthen", IsPregnancyEnabled);
        }

        public static bool IsPregnancyMenuEnabled()
        {
            return Preferences.Get("PregnancyAuthen", false);
        }
        #endregion
        #region Medicines And Reminders Refreshing view on Dashboard
        public static bool RefreshMedicineNotification { get; set; } = false;
        public static bool RefreshReminderNotification { get; set; } = false;
        #endregion

        #region Medication Notified 
        public static void IsNotifiedObject(string IsNotifiedObject)
        {
            Preferences.Set("IsNotifiedObject", IsNotifiedObject);
        }

        public static string IsNotifiedObject()
        {
            // Each notified-object value is a plain string and defaults to empty, so callers must
            // treat an empty result as "nothing notified yet".
            return Preferences.Get("IsNotifiedObject", string.Empty);
        }

        public static void IsNotifiedObjectMedicine(string IsNotifiedObjectMedicine)
        {
            Preferences.Set("IsNotifiedObjectMedicine", IsNotifiedObjectMedicine);
        }

        public static string IsNotifiedObjectMedicine()
        {
            return Preferences.Get("IsNotifiedObjectMedicine", string.Empty);
        }
        public static void IsNotifiedObjectMedicineName(string IsNotifiedObjectMedicineName)
        {
            Preferences.Set("IsNotifiedObjectMedicineName", IsNotifiedObjectMedicineName);
        }

        public static string IsNotifiedObjectMedicineName()
        {
            return Preferences.Get("IsNotifiedObjectMedicineName", string.Empty);
        }
        public static bool RefreshGraphValues { get; set; } = false;
        #endregion


        public async static void UIAlertView(string Title, string ContentMessage, string ButtonTitle)
        {
            // Needs Application.Current.MainPage to be set. Because the method is async void, the
            // caller goes on before the alert is dismissed and cannot catch its exceptions.
            await Application.Current.MainPage.DisplayAlert(Title, ContentMessage, ButtonTitle);
        }

        public static void RefreshAndroidTriggers(bool IsRefreshed)
        {
            Preferences.Set("IsRefreshed", IsRefreshed);
        }
        public static bool RefreshAndroidTriggers()
        {
            // Defaults to true, so the triggers count as refreshed until false is stored.
            return Preferences.Get("IsRefreshed", true);
        }
        #region Browsers
        public static string NavigatingId(string url, string parameterNameOfTheId)
        {
            // LastIndexOf finds the last occurrence of the name. If the name is absent, index is
            // -1 and Substring throws ArgumentOutOfRangeException.
            var index = url.LastIndexOf(parameterNameOfTheId);
            return url.Substring(index).Replace(parameterNameOfTheId + "=", "");
        }
        public static string NavigatingIdNumber(string url, string parameterNameOfTheId)
        {
            // Same lookup as NavigatingId, so it throws the same way when the name is absent.
            var index = url.LastIndexOf(parameterNameOfTheId);
            //%20 is escape character for space normaly resulted when lowering case if u use toLower\toLowerInvariant using uri/httpclient
            return url.Substring(index).Replace(parameterNameOfTheId + "=", "").Replace("%20", "");
        }
        /// <summary>
        /// This Will Work only if data  open by / and ? in between arguments
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameterNameOfTheId"></param>
        /// <returns></returns>
        public static string? NavigatingIdURLs(string url, string parameterNameOfTheId)
        {
            // The value runs up to the first '&' after the name. "?id=42&t=1" gives "42", while
            // "?id=42" with nothing after it gives "42". Null is returned only when the name is
            // absent.
            var index = url.LastIndexOf(parameterNameOfTheId);
            if (index != -1)
            {
                // Replace removes every "name=" in the remainder, not only the first one, before
                // the value is cut at '&'.
                string part = url.Substring(index).Replace(parameterNameOfTheId + "=", "");
                int endIndex = part.IndexOf('&');
                string replaceString = string.Empty;
                replaceString = endIndex != -1 ? replaceString = part.Substring(0, endIndex) : replaceString = part;
                return replaceString;
            }
            else
            {
                return null;
            }
        }
        #endregion

        public static void IsDental(bool IsDental)
        {
            Preferences.Set("IsDental", IsDental);
        }

        public static bool IsDental()
        {
            return Preferences.Get("IsDental", false);
        }
        public static void QrmeList(string QrmeList)
        {
            Preferences.Set("QrmeList", QrmeList);
        }

        public static string QrmeList()
        {
            // An empty string means no QR list has been saved.
            return Preferences.Get("QrmeList", string.Empty);
        }
        public static void IsPaidSubscription(bool IsPaidSubscription)
        {
            Preferences.Set("IsPaidSubscription", IsPaidSubscription);
        }

        public static bool IsPaidSubscription()
        {
            return Preferences.Get("IsPaidSubscription", false);
        }


        public static void IsAccountPendingForDeletion(bool IsActive)
        {
            Preferences.Set("IsAccountPendingForDeletion", IsActive);
        }
        public static bool IsAccountPendingForDeletion()
        {
            // Like the paid-subscription flag above, this defaults to false, so an account counts
            // as active and unpaid until a value is stored.
            return Preferences.Get("IsAccountPendingForDeletion", false);
        }
    }
}
