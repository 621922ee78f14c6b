/*
 * Backs a popup that shows one of two translated contraction-timer disclaimers and lets the user
 * close it. When the page is navigated to, the OneHourInfo parameter picks the text, and the
 * setter raises PropertyChanged so bindings update. Both navigation callbacks add the view model
 * under "ClassName" before calling the base handler. The close command logs an event and then
 * dismisses the popup through the popup navigation service.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Prism.Commands;
using Prism.Navigation;
using Command = Microsoft.Maui.Controls.Command;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

public class ContractionsTimerNotificationPageViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly IPopupPageNavigation popupNavigation;
    /// <summary>
    /// Used only in OnNavigatedTo, to turn a disclaimer key into display text.
    /// </summary>
    private readonly banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator1;
    
    private string notificationText;
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    public ContractionsTimerNotificationPageViewModel(INavigationService navigation,
                                                      IPopupPageNavigation navigation1,
                                                      banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator)
        : base(navigation)
    {
        popupNavigation = navigation1;
        translator1 = translator;
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        if (parameters is not null && parameters.ContainsKey("OneHourInfo"))
        {
            // Only a bool value counts. A missing key or a non-bool value falls back to disclaimer
            // 1, true picks disclaimer 2, and false also picks disclaimer 1.
            if (parameters["OneHourInfo"] is bool hourInfo)
            {
                if (hourInfo)
                    NotificationText = translator1.GetTranslation("Contractiontimerdisclaimer2");
                else
                    NotificationText = translator1.GetTranslation("Contractiontimerdisclaimer1");
            }
            else
                NotificationText = translator1.GetTranslation("Contractiontimerdisclaimer1");

        }
        else
            NotificationText = translator1.GetTranslation("Contractiontimerdisclaimer1");

        // Added before the base call, so the base handler gets the same parameters with this view
        // model included.
        parameters.Add("ClassName", this);

        base.OnNavigatedTo(parameters);
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        // Errors from Add or the base handler are sent to TrackCrashes along with the class and
        // method names and are not rethrown.
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ContractionsTimerNotificationPageViewModel",  "OnNavigatedFrom");
        }
    }
    
    public string NotificationText
    {
        get => this.notificationText;
        set
        {
            // The ordinal check means setting the same text again, or null over null, returns
            // early without raising PropertyChanged.
            if (string.Equals(this.notificationText, value, StringComparison.Ordinal)) return;

            this.notificationText = value;
            this.OnPropertyChanged(nameof(NotificationText));
        }
    }


    /// <summary>
    /// The getter creates a new Command each time it is read.
    /// </summary>
    public ICommand CloseTappedCommand => new Command(async () =>
    {
        AppCenterHelper.AddTrackEvent("Close button pressed from Contractions Timer Notification");
        // The event is logged before the popup is dismissed.
        await popupNavigation.GoBackAsync();
    });
}
