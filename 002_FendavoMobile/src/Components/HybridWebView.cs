/*
 * A WebView that carries bindable text and flag settings for the page it shows, plus one string
 * callback that hosting code registers and fires through InvokeAction. While it is in the window
 * it listens for connectivity changes. When internet access is lost and a non-blank Uri is set, it
 * pushes a modal no-connection page built with that Uri, unless the view model of the top page in
 * the main navigation stack has a type named in a fixed list. Every failure in that handler is
 * swallowed.
 */
using Fendavo.Mobile.Views.ConnectionChecking;
using Microsoft.Maui.Networking;

namespace Fendavo.Mobile.Components;

public class HybridWebView : WebView
{
    /// <summary>
    /// Holds at most one callback: RegisterAction replaces it, Cleanup clears it, and InvokeAction
    /// skips the call while it is null.
    /// </summary>
    private Action<string>? action;

    public HybridWebView()
    {
        // A view follows the connection while it is in the window: a page that is left drops its
        // handler, and a page shown again takes it back.
        Loaded += (s, e) => Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        Unloaded += (s, e) => Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
    }

    /// <summary>
    /// All bindable properties here default to null for strings and false for flags.
    /// </summary>
    public static readonly BindableProperty UriProperty = BindableProperty.Create(propertyName: "Uri",
                returnType: typeof(string),
                declaringType: typeof(HybridWebView),
                defaultValue: default(string));

    public static readonly BindableProperty ispermisionRequirdProperty = BindableProperty.Create(propertyName: "isPermissionRequird",
                returnType: typeof(bool),
                declaringType: typeof(HybridWebView),
                defaultValue: default(bool));

    public static readonly BindableProperty isContactpermisionRequirdProperty = BindableProperty.Create(propertyName: "isContactPermissionRequird",
                returnType: typeof(bool),
                declaringType: typeof(HybridWebView),
                defaultValue: default(bool));

    public static readonly BindableProperty isGeoLocationpermisionRequiredProperty = BindableProperty.Create(propertyName: "isGeolocationPermissionRequired",
                returnType: typeof(bool),
                declaringType: typeof(HybridWebView),
                defaultValue: default(bool));

    public static readonly BindableProperty iCodeinvitationProperty = BindableProperty.Create(propertyName: "iCodeinvitation",
                returnType: typeof(string),
                declaringType: typeof(HybridWebView),
                defaultValue: default(string));

    public static readonly BindableProperty ContactListProperty = BindableProperty.Create(propertyName: "ContactList",
                returnType: typeof(string),
                declaringType: typeof(HybridWebView),
                defaultValue: default(string));

    /// <summary>
    /// Each setter below returns early on an unchanged value, so no change notification is raised
    /// for it.
    /// </summary>
    public string Uri
    {
        get => (string)GetValue(UriProperty);
        set
        {
            if (string.Equals(Uri, value))
                return;

            SetValue(UriProperty, value);
            OnPropertyChanged(nameof(Uri));
        }
    }

    public bool isPermissionRequird
    {
        get => (bool)GetValue(ispermisionRequirdProperty);
        set
        {
            if (isPermissionRequird == value)
                return;

            SetValue(ispermisionRequirdProperty, value);
            OnPropertyChanged(nameof(isPermissionRequird));
        }
    }

    public bool isContactPermissionRequird
    {
        get => (bool)GetValue(isContactpermisionRequirdProperty);
        set
        {
            if (isContactPermissionRequird == value)
                return;

            SetValue(isContactpermisionRequirdProperty, value);
            OnPropertyChanged(nameof(isContactPermissionRequird));
        }
    }

    public bool isGeolocationPermissionRequired
    {
        get => (bool)GetValue(isGeoLocationpermisionRequiredProperty);
        set
        {
            if (isGeolocationPermissionRequired == value)
                return;

            SetValue(isGeoLocationpermisionRequiredProperty, value);
            OnPropertyChanged(nameof(isGeolocationPermissionRequired));
        }
    }

    public string iCodeinvitation
    {
        get => (string)GetValue(iCodeinvitationProperty);
        set
        {
            if (string.Equals(iCodeinvitation, value))
                return;

            SetValue(iCodeinvitationProperty, value);
            OnPropertyChanged(nameof(iCodeinvitation));
        }
    }

    public string ContactList
    {
        get => (string)GetValue(ContactListProperty);
        set
        {
            if (string.Equals(ContactList, value))
                return;

            SetValue(ContactListProperty, value);
            OnPropertyChanged(nameof(ContactList));
        }
    }

    /// <summary>
    /// Runs the same removal as Unloaded; removing a handler that is not attached has no effect.
    /// </summary>
    ~HybridWebView()
    {
        Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
    }

    /// <summary>
    /// A second registration overwrites the first, so only the latest callback receives data.
    /// </summary>
    public void RegisterAction(Action<string> callback)
    {
        action = callback;
    }

    public void Cleanup()
    {
        action = null;
    }

    public void InvokeAction(string data)
    {
        // Null data is dropped, but an empty string is still passed to the callback.
        if (action == null || data == null)
        {
            return;
        }
        action.Invoke(data);
    }

    private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
    {
        try
        {
            // Any access level other than full Internet, such as local-only or constrained access,
            // counts as offline here.
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {
                // Nothing is shown while no real page is loaded, meaning Uri is null, empty or
                // exactly "about:blank".
                if (!(string.IsNullOrEmpty(Uri) || Uri.Equals("about:blank")))
                {
                    var ModelStack = Application.Current.MainPage.Navigation.ModalStack;

                    // The last entry of the navigation stack is the top page; an empty stack gives
                    // index -1, and that exception, like a null MainPage or BindingContext, ends
                    // in the empty catch with no page pushed.
                    var CurrentView = Application.Current.MainPage.Navigation.NavigationStack[(Application.Current.MainPage.Navigation.NavigationStack.Count - 1)];

                    // Full type names of view models whose pages keep their own content when the
                    // connection drops.
                    var split = new List<string>() {
                                                            "Fendavo.Mobile.Views.HealthParameters.GraphView.GraphViewPageViewModel",
                                                            "Fendavo.Mobile.Views.Dashboard.IntermittentFasting.IFViewerViewModel",
                                                            "Fendavo.Mobile.Views.MedicalRecords.SelectRecordTypeViewModel",
                                                            "Fendavo.Mobile.Views.Friendships.FriendsComponent.FriendsAndCirclesViewModel",
                                                            "Fendavo.Mobile.Views.Conversations.ChatComponent.ChatPageViewModel",
                                                            "Fendavo.Mobile.Views.PocoFolder.SwitchAccountsPopupViewModel"
                                                          };

                    // Type.ToString gives the namespace-qualified name, so the match is exact and
                    // case-sensitive against the list above.
                    bool isFoundChartViewInList = split.Contains(CurrentView.BindingContext.GetType().ToString());

                    if (!isFoundChartViewInList)
                    {
                        // With modals open, one no-connection page is pushed per modal entry: two
                        // open modals give two pushes.
                        if (ModelStack.Count > 0)
                        {
                            foreach (var item in ModelStack)
                            {
                                if (!isFoundChartViewInList)
                                {
                                    // The push is started without awaiting and with animation off;
                                    // the view model comes from the app's service lookup.
                                    Application.Current.MainPage.Navigation.PushModalAsync(new NoInternetConnectionPage(Uri, Fendavo.Mobile.App.RetrieveService<NoInternetConnectionPageViewModel>()), false);
                                }
                            }
                        }
                        else
                        {
                            if (!isFoundChartViewInList)
                            {
                                // With no modal open, a single no-connection page is pushed.
                                Application.Current.MainPage.Navigation.PushModalAsync(new NoInternetConnectionPage(Uri, Fendavo.Mobile.App.RetrieveService<NoInternetConnectionPageViewModel>()), false);
                            }

                        }
                    }
                }

            }
        }
        catch (Exception)
        {
        }
    }
}
