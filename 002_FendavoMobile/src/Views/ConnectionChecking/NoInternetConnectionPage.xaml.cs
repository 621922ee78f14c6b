using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.ConnectionChecking;

/// <summary>
/// A page that appears when the internet connection is lost.
/// </summary>
public partial class NoInternetConnectionPage : CustomPageNew
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NoInternetConnectionPage"/> class.
    /// </summary>
    /// <param name="URL">The URL to reload/try again.</param>
    /// <param name="noInternetConnectionPageViewModel">The view model for the page.</param>
    public NoInternetConnectionPage(string URL, NoInternetConnectionPageViewModel noInternetConnectionPageViewModel = null)
    {
        // InitializeComponent must run first so that the BNB field is assigned before it is handed
        // to the bottom navigation bar setup below.
        InitializeComponent();
        // The view model parameter defaults to null, in which case the page has no binding context
        // and the try-again button has no command.
        this.BindingContext = noInternetConnectionPageViewModel;

        Components.BottomNavigationBar.NavigateBindingContext.NoInternetConnectionPage(this, BNB, URL);
    }
}
