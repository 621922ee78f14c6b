/*
 * Hosts the friends-and-circles web content in a WebView and turns its in-page links into native
 * actions. WebView_Navigating looks for marker text in each requested URL, cancels that navigation
 * and hands the work to the view model. It also sets the bottom padding and shows or hides the
 * bottom bar and floating button. OnAppearing gives BNB and FAB to the view model so its actions
 * can reach them. Both handlers clear the shared CacheStorageHelper.IsRefreshDrSearch flag once
 * the bars are shown again.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using System.Web;

namespace Fendavo.Mobile.Views.Friendship;

public partial class FriendsAndCircleWebPage : CustomPageNew
{
    /// <summary>
    /// Counts contact-load requests so the contact list is fetched at most once for this page
    /// instance.
    /// </summary>
    int loadConaact = 0;
    /// <summary>
    /// Counts matching navigations in WebView_Navigated while the refresh flag is set.
    /// </summary>
    public int cnt = 1;
    public FriendsAndCircleWebPage(FriendsAndCircleWebPageViewModel friendsAndCircleWebPageViewModel)
    {
        InitializeComponent();
        BindingContext = friendsAndCircleWebPageViewModel;
        NavigateBindingContext.FriendsAndCircles(this, BNB, mWebView);
    }
    protected override async void OnAppearing()
    {
        if (BindingContext is FriendsAndCircleWebPageViewModel vm)
        {
            vm.BNB = BNB;
            vm.FAB = FAB;
        }
        stack1.Padding = new Thickness(0, 0, 0, 45);
        base.OnAppearing();
    }

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        object bind = BindingContext;
        if (bind is not FriendsAndCircleWebPageViewModel vm) return;
        string url = e.Url;

        // This check stands apart from the else-if chain below, so a URL matching it is still
        // tested against the later markers.
        if (url.Contains("FriendsTab"))
        {
            stack1.Padding = new Thickness(0, 0, 0, 45);
            e.Cancel = true;
            vm.AddButtonAction("Friends");
        }
        if (url.Contains("noRefreshGoBack"))
        {
            stack1.Padding = new Thickness(0, 0, 0, 45);
            e.Cancel = true; 
            vm.OnPageAppearing();
            if (CacheStorageHelper.IsRefreshDrSearch)
            {
                CacheStorageHelper.IsRefreshDrSearch = false;
                BNB.IsVisible = true;
                FAB.IsVisible = true;
            }
        }
        else if (url.Contains("CirclesTab"))
        {
            stack1.Padding = new Thickness(0, 0, 0, 45);
            e.Cancel = true;
            vm.AddButtonAction("Circles");
        }
        else if (url.Contains("goProfile", StringComparison.OrdinalIgnoreCase))
        {
            stack1.Padding = new Thickness(0, 0, 0, 45);
            // The id is everything after the first '=', so "goProfile?id=42" gives "42"; with no
            // '=', IndexOf returns -1 and the whole URL is passed.
            int equalsIndex = url.IndexOf('=');
            string idss = url.Substring(equalsIndex + 1);
            e.Cancel = true;
            await vm.ViewUserProfile(idss);
        }
        else if (url.Contains("goChat"))
        {
            string id = CacheStorageHelper.NavigatingId(url, "ChatId");
            e.Cancel = true;
            await vm.OpenChatScreen(id);
            BNB.IsVisible = false;
            FAB.IsVisible = false;
            // Chat hides both bars, so the 45-unit bottom space kept by the other branches is
            // removed.
            stack1.Padding = new Thickness(0);
        }
        else if (url.Contains("Share"))
        {
            stack1.Padding = new Thickness(0, 0, 0, 45);
            string id = CacheStorageHelper.NavigatingId(url, "message");
            // The message arrives URL-encoded, so "Hi%20there" becomes "Hi there".
            id = HttpUtility.UrlDecode(id);
            e.Cancel = true;
            await vm.ShareFriendInvitation(id);
        }
        else if (url.Contains("getContacts"))
        {
            stack1.Padding = new Thickness(0, 0, 0, 45);
            if (mWebView.ContactList == null && loadConaact == 0)
            {
                // The counter is raised before the await, so a repeat request during loading is
                // only cancelled.
                loadConaact++;
                e.Cancel = true;
                await Task.Run(async () =>
                {
                    await vm.GetCotactListAndSetForWebview();
                });
            }
            else
                e.Cancel = true;
        }
    }
    public void WebView_Navigated(object sender, WebNavigatedEventArgs e)
    {
        if (BindingContext is not FriendsAndCircleWebPageViewModel vm) return;
        if (e.Url.Contains("/#/?") && CacheStorageHelper.IsRefreshDrSearch)
        {
            // With cnt at 1, the first match only raises it to 2 and the second shows the bar. The
            // reset to 1 is followed by cnt++, so cnt stays 2 and the next flagged cycle shows the
            // bar on its first match.
            if (cnt == 2)
            {
                BNB.IsVisible = true;
                CacheStorageHelper.IsRefreshDrSearch = false;
                cnt = 1;
            }
            cnt++;
        }
    }
}
