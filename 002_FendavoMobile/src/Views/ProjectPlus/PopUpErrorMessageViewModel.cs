/*
 * View model for a popup that shows a translated message with a translated OK button. The
 * constructor fills the button label, OnNavigatedTo picks the message from a "popUpScreen"
 * navigation parameter, and OkCommandClicked logs the press and navigates back. Exceptions in both
 * navigation hooks are reported through AppCenterHelper and swallowed rather than passed to the
 * caller.
 */
using System;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Annotations;
using Microsoft.Maui.Controls;
using Fendavo.Mobile.IServices;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.ProjectPlus
{
    /// <summary>
    ///     The Popup showing an error message.
    /// </summary>
    [UsedImplicitly]
    public class PopUpErrorMessageViewModel : ViewModelBase
    {
        private readonly IPopupPageNavigation _pageDialogService;

        private readonly ITranslator translator1;

        /// <summary>
        /// The message displayed on the Button for <see cref="OkCommandClicked"/>
        /// </summary>
        private string buttonText;

        public string ButtonText
        {
            get { return this.buttonText; }

            set
            {
                // The ordinal comparison skips the assignment and the change notification when the
                // text is unchanged, so bound views are not refreshed for nothing.
                if (string.Equals(this.buttonText, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.buttonText = value;
                this.OnPropertyChanged(nameof(this.ButtonText));
            }
        }

        /// <summary>
        ///     Message shown in the popup
        /// </summary>
        private string message = "";

        public string Message
        {
            get => message;
            set
            {
                // Same guard as ButtonText: setting an equal value raises no PropertyChanged.
                if (string.Equals(message, value, StringComparison.Ordinal))
                {
                    return;
                }

                message = value;
                OnPropertyChanged(nameof(Message));
            }
        }

        /// <summary>
        ///     Pressing OK closes this popup (one step back) and the page under it stays.
        /// </summary>
        public ICommand OkCommandClicked =>
            new Command(async () =>
            {
                AppCenterHelper.AddTrackEvent("OK pressed Error Message Popup");
                // The page navigated back to receives the parameter goBack with the value Ok.
                await _navigationService.GoBackAsync(new NavigationParameters { { "goBack", "Ok" } });
            });

         /// <summary>
        ///     Construct the Error Message popup view model
        /// </summary>
        public PopUpErrorMessageViewModel(INavigationService navigationService, IPopupPageNavigation navigation, ITranslator translator) : base(navigationService)
        {
            _pageDialogService = navigation;
            translator1 = translator;
            // The label is resolved once from the "Ok" key, so it stays as it is unless ButtonText
            // is set again.
            ButtonText = translator1.GetTranslation("Ok");
        }

        /// <summary>
        ///     OnNavigatedTo Is called Before PopUp Is invoked
        /// </summary>
        /// <param name="parameters"></param>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                // The view model is added under "ClassName" before the base handler runs, so the
                // base receives it in the parameters.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
                if (parameters != null && parameters.ContainsKey("popUpScreen"))
                {
                    // "as string" gives null for a non-string value, and null matches no case. An
                    // unknown key also matches no case. In both cases Message keeps its current
                    // value, which starts empty. For example, "editShortcutsMinimumSelectionPopup"
                    // sets Message to the EditShortcutsMinimumSelectionPopup translation.
                    var popUpScreen = parameters["popUpScreen"] as string;
                    switch (popUpScreen)
                    {
                        case "editShortcutsPopupMessage":
                            Message = translator1.GetTranslation("EditShortcutsPopupMessage");
                            break;
                        case "editShortcutsMinimumSelectionPopup":
                            Message = translator1.GetTranslation("EditShortcutsMinimumSelectionPopup");
                            break;
                    }
                }

             
            }
            catch (Exception exception)
            {
                // A failure here, including one from the translator, is only reported, so the
                // popup still shows whatever Message already held.
                AppCenterHelper.TrackCrashes(exception, "PopUpErrorMessageViewModel", "OnNavigatedTo");
            }
        }

        /// <summary>
        ///     OnNavigatedFrom is called when PopUP is closed
        /// </summary>
        /// <param name="parameters"></param>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Adds the same ClassName entry as OnNavigatedTo before the base handler runs.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
               
            }
            catch (Exception exception)
            {
                // Failures while closing are reported and not rethrown.
                AppCenterHelper.TrackCrashes(exception, "PopUpErrorMessageViewModel", "OnNavigatedFrom");
            }
        }
    }
}
