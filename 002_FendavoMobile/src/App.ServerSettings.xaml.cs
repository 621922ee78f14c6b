/*
 * Holds the app-wide flags and the server and sign-in settings that the rest of the app reads. App
 * exposes two flags and one AppSettings instance as static properties. Creating that instance runs
 * the AppSettings constructor, which fills the static sign-in values and then builds the authority
 * strings from them. Most settings are static, so every AppSettings instance shares them, and each
 * new instance writes them again.
 */
using Fendavo.Mobile.Views.Accounts;
using Fendavo.Mobile.Views.Appointments;
using Fendavo.Mobile.Views.EmojiBlast;
using Fendavo.Mobile.Views.ExternalLink;
using Fendavo.Mobile.Views.Feed;
using Fendavo.Mobile.Views.Friendship;
using Fendavo.Mobile.Views.Growthbook;
using Fendavo.Mobile.Views.HealthConditions;
using Fendavo.Mobile.Views.HealthParameters;
using Fendavo.Mobile.Views.IntermittentFasting;
using Fendavo.Mobile.Views.MedicalRecords;
using Fendavo.Mobile.Views.Medicines;
using Fendavo.Mobile.Views.MyFamily;
using Fendavo.Mobile.Views.MyFamily.MemberDetails;
using Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember;
using Fendavo.Mobile.Views.MyFamily.ResendInvite;
using Fendavo.Mobile.Views.MyFamily.WebViewComponent;
using Fendavo.Mobile.Views.Proxy;
using Fendavo.Mobile.Views.Quickshare;
using Fendavo.Mobile.Views.Subscription;
using Fendavo.Mobile.Views.Support;
using Fendavo.Mobile.Views.Pregnancy;
using Fendavo.Mobile.Views.IVF;
using Fendavo.Mobile.Views.KidsSignUp;
using Fendavo.Mobile.Views.Dental;
using Fendavo.Mobile.Views.Pregnancy.Journals;
using Fendavo.Mobile.Views.Pregnancy.Symptoms;
using Fendavo.Mobile.Views.Pregnancy.Moods;
using Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;
using Fendavo.Mobile.Views.Pregnancy.Contractions;
using Fendavo.Mobile.Views.Accounts.DeleteAccount;
using Fendavo.Mobile.Views.ForceUpdate;
using Fendavo.Mobile.Views.IVF.IVFWebView;
using Fendavo.Mobile.Views.PeriodTracker;
using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.DrSearch;
using Fendavo.Mobile.Views.Reminders;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Views.IntroductionWebview;
using Fendavo.Mobile.Views.IVF.Questionnaire;
using Fendavo.Mobile.Views.OrganDonation;
using Fendavo.Mobile.Views.Allergies;
using Fendavo.Mobile.Views.Web3;

namespace Fendavo.Mobile;

    public partial class App : Application
    {
    #region Public Static Fields
    /// <summary>
    /// Both flags start true and are plain static properties, so any code can change them and the
    /// new value is seen everywhere for the rest of the process.
    /// </summary>
    public static bool IsReloadApp { get; set; } = true;
    public static bool AskForOrganDonation { get; set; } = true;
    /// <summary>
    /// This initializer constructs the one shared instance. Until some AppSettings is constructed,
    /// static values such as Tenant and AuthoritySignIn stay null.
    /// </summary>
    public static AppSettings AppSettings { get; set; } = new AppSettings ();
    #endregion
}

/// <summary>
/// Mixes three per-instance URLs with many static sign-in values. The constructor writes both
/// kinds, so creating a second instance resets every static value it assigns, including any that
/// were changed at run time.
/// </summary>
public class AppSettings
{
    public string? BaseApiUrl { get; set; }
    public string? SubscriptionUrl { get; set; }
    public string? HelathFactrUrl { get; set; }
    public AppSettings()
    {
        // An environment variable, when present, overrides the built-in address.
        // GetEnvironmentVariable returns null for an absent variable, and ?? then supplies the
        // default.
        BaseApiUrl = System.Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") ?? "https://api.fendavo.example/mobile/";
        SubscriptionUrl = "https://my.fendavo.example/subscription";

        HelathFactrUrl = "https://my.fendavo.example/subscription";

        // Azure AD B2C Coordinates
        Tenant = "ad4halza.onmicrosoft.example";
        AzureADB2CHostname = "ad4halza.b2clogin.example";
        ClientID = "00000000-0000-0000-0000-000000000000";
        PolicySignIn = "b2c_1a_fendavo_auth_control_v1";
        PolicySignInIoS = "b2c_1a_fendavo_auth_control_v1";
        PolicyResetPassword = "B2C_1_reset_pwd_mobile";
        PolicySignUp = "B2C_1_signup_mobile_v3";

        // Shared strings
        ApiEndpoint = "https://api-qc.fendavo.example/mobile";

        // Auth urls
        AuthorityBase = $"https://{AzureADB2CHostname}/tfp/{Tenant}/";
        // Each authority is a plain string built once here as AuthorityBase plus a policy name,
        // for example ".../tfp/{Tenant}/b2c_1a_fendavo_auth_control_v1". Changing Tenant or a
        // policy later does not update these strings until the constructor runs again.
        AuthoritySignIn = AuthorityBase + PolicySignIn;
        AuthorityIOSSignIn = AuthorityBase + PolicySignInIoS;
        AuthoritySignUp = AuthorityBase + PolicySignUp;
        AuthorityPasswordReset = AuthorityBase + PolicyResetPassword;

        IOSKeyChainGroup = "com.fendavo.halzasolution";
        // Each construction builds a new one-element array. A reference to an earlier array does
        // not see a later replacement.
        Scopes = new string[] { "https://ad4halza.onmicrosoft.example/healthapp-mobile-api-prod/user_impersonation" };
        DeepLinkScheme = "halzaprod";
    }
    /// <summary>
    /// These are static, so they are readable without an instance and shared by all instances.
    /// </summary>
    public static string? Tenant { get; set; }
    public static string? AzureADB2CHostname { get; set; }
    public static string? ClientID { get; set; }
    //User-flow/custom policy
    public static string? PolicySignIn { get; set; }
    public static string? PolicySignInIoS { get; set; }
    public static string? PolicyResetPassword { get; set; }
    public static string? PolicySignUp { get; set; }
    /// <summary>
    /// The constructor assigns neither this nor ScopesId nor AuthorityPasswordChange, so these stay
    /// null unless other code sets them.
    /// </summary>
    public static string? PolicyChangePassword { get; set; }

    public static string? ScopesId { get; set; }
    public static string[]? Scopes { get; set; }
    public static string? ApiEndpoint { get; set; }
    public static string? AuthorityBase { get; set; }
    public static string? AuthoritySignIn { get; set; }
    public static string? AuthorityIOSSignIn { get; set; }
    public static string? AuthoritySignUp { get; set; }
    public static string? AuthorityPasswordReset { get; set; }
    public static string? AuthorityPasswordChange { get; set; }
    public static string? IOSKeyChainGroup { get; set; }
    public static string? DeepLinkScheme { get; set; }
}
