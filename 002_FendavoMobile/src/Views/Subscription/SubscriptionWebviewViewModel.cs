/*
 * Hosts an in-app purchase web page and handles store purchases and feature refreshes for it. On
 * arrival it picks the page address: either a passed reloadURL, or one built from the in-app
 * purchase base address with the auth token, account id, build date, store channel and language.
 * SubscriptionPurchase runs a store subscription purchase and broadcasts the outcome through
 * MessagingCenter as an "&"-separated string. LoadUserFeatures fetches the features of the
 * assigned subscription and rewrites the stored account permissions. GoBack and GoToDashboard run
 * it before navigating away. The reloadURL and channel fields carry state between these steps.
 */
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;
using Fendavo.Mobile.Services.SubscriptionsServices;
using Newtonsoft.Json.Linq;
using IO.Swagger.Model;

namespace Fendavo.Mobile.Views.Subscription;

public class SubscriptionWebviewViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region Private Readable Properties

    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat1;

    #endregion

    /// <summary>
    /// Holds the last purchase result: Item1 is success, Item2 the store purchase record, and Item3
    /// the text sent on failure.
    /// </summary>
    private Tuple<bool, InAppBillingPurchase, string> oResponse;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #region Private Properties

    /// <summary>
    /// Kept across navigations. Once a reloadURL parameter has set it, later arrivals without that
    /// parameter still reload this address instead of building a new one.
    /// </summary>
    private string reloadURL = string.Empty;

    #endregion

    #region Public Properties

    /// <summary>
    /// Created by this view model itself; the Reload call in OnNavigatedTo acts on this instance.
    /// </summary>
    public HybridWebView webView = new HybridWebView();

    #endregion

    #region Constructor

    public SubscriptionWebviewViewModel(Prism.Navigation.INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1) : base(navigationService)
    {
        AuthService = authService;
        this.dateTimeFormat1 = dateTimeFormat1;
    }
    #endregion
    public override async void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
    {
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);

        string result;
        if (parameters != null && parameters.ContainsKey("reloadURL"))
        {
            // Only a string value replaces the stored address; a non-string value leaves it
            // unchanged.
            result = parameters["reloadURL"] as string;
            if (result != null)
            {
                reloadURL = result;
            }
        }

        //Build Value
        User user = await AuthService.GetCurrentAccountBasicsAsync();
        string accountId = CacheStorageHelper.SignedInInAccountId();
        string buildDate = BuildDate.BuildDateValue;
        var lang = Preferences.Get("LanguageCulture", null);

        // The channel names the store. On any other platform it keeps its previous value, which
        // starts as null and then renders as empty in the URL.
        if (DeviceInfo.Current.Platform == DevicePlatform.iOS)
        {
             channel = "apple";
        }
        if (DeviceInfo.Current.Platform == DevicePlatform.Android)
        {
            channel = "google";
        }

        if (!string.IsNullOrEmpty(reloadURL))
        {
            // Clearing first makes the setter raise PropertyChanged even when the new Uri equals
            // the current one, because Uri compares by value.
            WebViewURL = null;
            WebViewURL = new Uri(reloadURL);
            webView.Reload();
        }
        else
        {
            // A null language preference renders as empty, so the address ends in "&lang=".
            WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.InAppPurchase}/?tokenId={user.AuthToken}" +
            $"&accountId={accountId}&buildDate={buildDate}&channel={channel}&lang={lang}");
        }
    }

    #region NavigatingAware/NavigatedAware


    public override async void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
    {
        #region ExceptionHandler

        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "SubscriptionWebviewViewModel", "OnNavigatedFrom");
        }

        #endregion
    }
    #endregion

    #region Bindable Properties

    public string CurrentAccountId
    {
        get { return currentAccountId; }
        set
        {
            // string.Equals compares ordinally here, so a change of letter case alone still counts
            // as a change and notifies.
            if (!string.Equals(currentAccountId, value))
            {
                currentAccountId = value;
                OnPropertyChanged();
            }
        }
    }

    string currentAccountId;


    public Uri WebViewURL
    {
        get { return webViewURL; }
        set
        {
            if (webViewURL != value)
            {
                webViewURL = value;
                OnPropertyChanged();
            }
        }
    }
    Uri webViewURL;

    string channelValue;
    /// <summary>
    /// Although private, it still raises PropertyChanged under the name "channel" on each change.
    /// </summary>
    private string channel
    {
        get => channelValue;
        set
        {
            if (!string.Equals(channelValue, value))
            {
                channelValue = value;
                OnPropertyChanged("channel");
            }
        }
    }

    #endregion

    #region PublicMethod


    /// Purpose : To GoBack a Screen
    /// Parameters: None
    /// Returns: Task
    /// 
    public async Task GoBack()
    {
        // Features are refreshed before leaving. LoadUserFeatures catches its own errors, so "../"
        // still steps back one page when the refresh fails.
        AppCenterHelper.AddTrackEvent("Back button pressed from Northbrook Subscription");
        await LoadUserFeatures();
        await _navigationService.NavigateAsync("../");
    }

    /// Purpose : To Go Back To Dashboard
    /// Parameters:None
    /// Returns: Task
    /// 
    public async Task GoToDashboard()
    {
        // The flag is set before the refresh. The absolute path resets the navigation stack to
        // NavigationPage with Dashboard.
        CacheStorageHelper.IsNewSubscriptionCall = true;
        await LoadUserFeatures();
        await _navigationService.NavigateAsync("/NavigationPage/Dashboard");
    }

    /// Purpose: To get new features for subscription by assigned subscription plans
    /// Parameters: None
    /// Returns: Task
    /// 
    public async Task LoadUserFeatures()
    {
        try
        {
            AppCenterHelper.AddTrackEvent("NorthbrookSubscription.: Loading: ApplicationFeatures: Start");
            User user = await AuthService.GetCurrentAccountBasicsAsync();
            // A null result skips the update and leaves the stored permissions as they were.
            ApplicationFeaturesList GetApplicationFeatures = await ServiceManager.Instance.SubscriptionService.GetSubscriptionAssignedToMyAccount(false);
            //Bind Featues
            if (GetApplicationFeatures != null)
            {
                List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature> Permissions = new List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>();
                foreach (ApplicationFeatures GetfeatureItem in GetApplicationFeatures.ApplicationFeatures)
                {
                    Type type = typeof(PermissionEnumSubscription); // Get enum type object
                    // Spaces are removed so the description can match an enum member name. For
                    // example, "Two Words" becomes "TwoWords" and is kept only if
                    // PermissionEnumSubscription defines exactly that name, with the same case.
                    GetfeatureItem.DescriptionEnum = GetfeatureItem.DescriptionEnum?.Replace(" ", "");
                    string value = GetfeatureItem.DescriptionEnum;  // Get value which you want to verify that exits or not.

                    if (Enum.IsDefined(type, value))
                    {
                        // The cast converts by underlying number, so FeatureEnumEnum must give
                        // each matching member the same number that PermissionEnumSubscription
                        // does.
                        Permissions.Add(new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature
                        {
                            FeatureEnum = (FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum)Enum.Parse(typeof(PermissionEnumSubscription), GetfeatureItem.DescriptionEnum),
                            IsEnabled = GetfeatureItem.IsEnabled,
                        });
                    }
                }
                // Replaces the stored permissions with only the list built above while keeping the
                // same id, email and token; features with unmatched names are dropped.
                await AuthService.StoreCurrentAccountBasics(user.Id, user.EmailAddress, user.AuthToken, Permissions);
                user = await AuthService.GetCurrentAccountBasicsAsync();
            }
            AppCenterHelper.AddTrackEvent("NorthbrookSubscription.: Loading: ApplicationFeatures: End");
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "SubscriptionWebviewViewModel", "LoadUserFeatures");
        }
    }

    /// Purpose: To purchase subscription
    /// Parameters: None
    /// Returns: Task
    /// 
    public async Task SubscriptionPurchase(string SubscriptionPurchaseTypeId)
    {
        try
        {
            string plainTextBytes = CacheStorageHelper.SignedInInAccountId();
            // The account id is encoded as Base64 of its UTF-8 bytes; for example, "42" becomes
            // "NDI=". It is passed to the store and repeated as the last field of the success
            // message.
            string obfuscatedId = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(plainTextBytes));
            // The store receives the id in lowercase, while the broadcast messages keep its
            // original casing.
            oResponse = await ServiceManager.Instance.InAppPurchaseService.PurchaseSubscription(SubscriptionPurchaseTypeId.ToLower(), ItemType.Subscription, obfuscatedId);
            channel = "google";
            if (oResponse.Item1)
            {
                // The message has ten fields in this order: "Success", type id, channel, purchase
                // id, payload, purchase token, UTC transaction time, account id, email and encoded
                // id.
                MessagingCenter.Send<object, string>(this, "SubscriptionMessage", $"Success&{SubscriptionPurchaseTypeId}&{channel}&{oResponse.Item2.Id}" +
                $"&{oResponse.Item2.Payload}&{oResponse.Item2.PurchaseToken}&{oResponse.Item2.TransactionDateUtc}" +
                $"&{CacheStorageHelper.SignedInInAccountId()}&{CacheStorageHelper.LoggedInEmailID}&{obfuscatedId}");
            }
            else
            {
                // The failure message has two fields: "Failed" and the text from Item3.
                MessagingCenter.Send<object, string>(this, "SubscriptionMessage", $"Failed&{oResponse.Item3}");
            }
        }
        catch (Exception ex)
        {
            // An exception is logged and no message is sent, so listeners on "SubscriptionMessage"
            // receive nothing for this attempt.
            AppCenterHelper.TrackCrashes(ex, "SubscriptionService", "SubscriptionPurchase");
        }
    }
    #endregion
}
