/*
 * Drives a popup that tells a user their email is unverified and offers to resend the verification
 * email before logging them out. OnNavigatedTo fills the popup texts from translations when a true
 * "WelcomeBack" parameter arrives and resets the click counter to 0. ResendEmailCommand uses that
 * counter as a two-step state: the first tap asks the person service to resend the email and swaps
 * in result texts, and the next tap runs GotIt. GotIt clears cached account data, logs the device
 * out on the server, signs out and resets navigation to the loading page. UserCanAct is lowered
 * while this work runs.
 */
using System;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IDeviceInfo = Fendavo.Mobile.IServices.IDeviceInfo;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.ReminersAlarmService;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Prism.Common;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.Accounts
{
    /// <summary>
    /// Declares its own PropertyChanged event; every bound property below raises it through
    /// OnPropertyChanged.
    /// </summary>
    public class ConfirmationPopupViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly IPopupPageNavigation popupNavigation;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter passes its property name through nameof, so the CallerMemberName default is
        /// not relied on.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private string popUpHeader;
        public string PopUpHeader
        {
            get { return popUpHeader; }
            set
            {
                // An ordinal match with the stored text returns early, so no change event fires
                // for an unchanged value.
                if (string.Equals(this.popUpHeader, value, StringComparison.Ordinal))
                    return;
                this.popUpHeader = value;
                this.OnPropertyChanged(nameof(PopUpHeader));
            }
        }

        private string popUpDesription;
        public string PopUpDesription
        {
            get { return popUpDesription; }
            set
            {
                if (string.Equals(this.popUpDesription, value, StringComparison.Ordinal))
                    return;
                this.popUpDesription = value;
                this.OnPropertyChanged(nameof(PopUpDesription));
            }
        }

        private string buttonText;
        public string ButtonText
        {
            get { return buttonText; }
            set
            {
                if (string.Equals(this.buttonText, value, StringComparison.Ordinal))
                    return;
                this.buttonText = value;
                this.OnPropertyChanged(nameof(ButtonText));
            }
        }
        /// <summary>
        /// Held as a string, not a number, and no code in this class assigns it.
        /// </summary>
        private string buttonHeight;
        public string ButtonHeight
        {
            get { return buttonHeight; }
            set
            {
                if (string.Equals(this.buttonHeight, value, StringComparison.Ordinal))
                    return;
                this.buttonHeight = value;
                this.OnPropertyChanged(nameof(ButtonHeight));
            }
        }

        /// <summary>
        /// Public field that this class does not assign; GotIt calls it inside a try block whose
        /// catch is empty, so a failure there does not stop the logout.
        /// </summary>
        public RemindersAlarmService oReminderAlarmService;

        private string supportTitle;
        public string SupportTitle
        {
            get { return supportTitle; }
            set
            {
                if (string.Equals(this.supportTitle, value, StringComparison.Ordinal))
                    return;
                this.supportTitle = value;
                this.OnPropertyChanged(nameof(SupportTitle));
            }
        }

        /// <summary>
        /// Set to true only after a failed resend, alongside the error texts.
        /// </summary>
        private bool isSupport;
        public bool IsSupport
        {
            get { return isSupport; }
            set
            {
                if (this.isSupport == value)
                    return;

                this.isSupport = value;
                this.OnPropertyChanged(nameof(IsSupport));
            }
        }

        /// <summary>
        /// Expression-bodied, so each access builds a new AccountsApi instance.
        /// </summary>
        private AccountsApi _accountsApi => new AccountsApi();

        private readonly IAuthenticationService _authenticationService;
        private readonly IAuthService AuthService;
        private readonly IDeviceInfo device;
        private readonly banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator1;
        /// <summary>
        /// 0 means the resend has not been tried yet; 1 means the next tap of the button logs the
        /// user out.
        /// </summary>
        private int clickCount;
        public int clicked
        {
            get { return clickCount; }
            set
            {
                if (this.clickCount == value)
                    return;

                this.clickCount = value;
                this.OnPropertyChanged(nameof(clicked));
            }
        }

        /// <summary>
        /// Only stores the injected services; the popup texts are set later in OnNavigatedTo.
        /// </summary>
        public ConfirmationPopupViewModel(INavigationService navigation,
            IAuthService authService,
            IAuthenticationService authenticationService,
            IDeviceInfo device1,
            IPopupPageNavigation navigation1,
            banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator)
            : base(navigation)
        {
            _authenticationService = authenticationService;
            translator1 = translator;
            AuthService = authService;
            device = device1;
            popupNavigation = navigation1;
        }

        public ICommand ResendEmailCommand
        {
            get
            {
                // Each read of the property returns a new Command wrapping the same logic.
                return new Command(async () =>
                {
                    UserCanAct = false;
                    try
                    {
                        // Example: the popup opens with WelcomeBack true, so clicked is 0 and the
                        // first tap calls the resend service. Success shows the sent texts, a
                        // failure shows the error texts with IsSupport true, and either way
                        // clicked becomes 1. The second tap then goes to GotIt.
                        if (clicked == 0)
                        {
                            var resendingStatus = await ServiceManager.Instance.PersonService.ResendVerificationEmailToBlockedUsers();
                            if (resendingStatus == true)
                            {
                                PopUpHeader = translator1.GetTranslation("VerificationEmailSentTitle");
                                PopUpDesription = translator1.GetTranslation("CheckInboxSpamJunk");
                                SupportTitle = string.Empty;
                                IsSupport = false;
                                ButtonText = translator1.GetTranslation("TutorialGotIt");
                                clicked = 1;
                            }
                            else
                            {
                                PopUpHeader = translator1.GetTranslation("SmthWentWrongTitle");
                                PopUpDesription = translator1.GetTranslation("TryAgainLaterOrContactUs");
                                SupportTitle = string.Empty;
                                IsSupport = true;
                                clicked = 1;
                                ButtonText = translator1.GetTranslation("Okay");
                            }
                        }
                        else
                        {
                            await GotIt();
                        }

                    }
                    catch(Exception e)
                    {
                        // Failures from the resend call or from GotIt are only tracked; the popup
                        // keeps whatever texts it had before the failure.
                        AppCenterHelper.TrackCrashes(e,nameof(ConfirmationPopupViewModel),nameof(ResendEmailCommand));
                    }
                    // Runs after both the try and the catch, so the button is enabled again even
                    // when an exception was tracked.
                    UserCanAct = true;
                });
            }
        }

        /// <summary>
        /// Tears down the session in a fixed order. It resets local cache values, removes pending
        /// reminders on a best-effort basis, logs out the device on the server, signs out, clears
        /// the account basics, turns off the menu and biometric flags, clears cached URLs and then
        /// navigates. An exception skips all later steps and leaves the user on the popup.
        /// </summary>
        private async System.Threading.Tasks.Task GotIt()
        {
            try
            {
                
                    UserCanAct = false;
                    CacheStorageHelper.SocialTutorialShowingCount(1);
                    CacheStorageHelper.CurrentSignedInAccountFirstName("");
                    CacheStorageHelper.SelectedProfileId(null);
                    AppCenterHelper.AddTrackEvent("User Log-out from Resent email popup");
                    try
                    {
                        await oReminderAlarmService.RemovePendingRemindersNotifications();
                    }
                    catch (Exception)
                    {
                    }

                    // The HTTP result is discarded; only an exception from this call changes the
                    // flow, by skipping the sign-out and the navigation.
                    _ = await _accountsApi.LogoutAccountDevicesAsyncWithHttpInfo(new FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest { DeviceId = device.GetDeviceID() });

                    // Signing out comes after the server logout, which still needs the device ID
                    // while the session is active.
                    await _authenticationService.SignOutAsyncForNewPolicy();
                    await AuthService.ClearCurrentAccountBasics();
                    CacheStorageHelper.IsFaceTouchIdEnabled(false);
                    CacheStorageHelper.IsIVFMenuEnabled(false);
                    CacheStorageHelper.IsPregnancyMenuEnabled(false);
                    CacheMonkeyHelper.Current.RemoveAllUrl();

                    // The leading slash makes Prism navigate to an absolute path, which replaces
                    // the navigation stack with the loading page.
                    await _navigationService.NavigateAsync("/NavigationPage/LoadingPage");
                    
                    // The command resets UserCanAct after GotIt returns, so it is enabled again
                    // even if this line is skipped by an exception.
                    UserCanAct = true;
                
            }
            catch (System.Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ConfirmationPopupViewModel), nameof(GotIt));
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                // Adds this view model under "ClassName" before the base handler runs, so the base
                // handler receives it.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
                if (parameters is { } && parameters.ContainsKey("WelcomeBack")) 
                {
                    var welcomeback = parameters["WelcomeBack"];

                    // Only a boxed bool value of true fills the texts. Any other value, or a
                    // missing key, leaves the earlier texts and the click counter as they were.
                    if (welcomeback is bool) 
                    {
                        var welback = (bool)welcomeback;
                        if (welback == true)
                        {
                            PopUpHeader = translator1.GetTranslation("VerifyEmailAddressBtn");
                            PopUpDesription = translator1.GetTranslation("AccessOnHold");
                            SupportTitle = string.Empty;
                            IsSupport = false;
                            // Resetting to 0 makes the next tap resend the email instead of
                            // logging out.
                            clicked = 0;
                            ButtonText = translator1.GetTranslation("ResendVerificationEmail");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ConfirmationPopupViewModel), nameof(OnNavigatedTo));
            }
        }

        /// <summary>
        /// Marked async void but awaits nothing, so it runs synchronously; it passes the same
        /// "ClassName" entry to the base handler.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);

            }
            catch(Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ConfirmationPopupViewModel), nameof(OnNavigatedFrom));
            }
        }
    }
}
