/*
 * Hosts the doctor-search web view and reacts to its navigation. A handler set in the constructor
 * shows one of three add buttons based on the URL just loaded. WebView_Navigating cancels links
 * that carry marker words and passes them to the view model, along with values parsed from the
 * URL. WebView_Navigated and the goBack branch share CacheStorageHelper.IsRefreshDrSearch, which
 * decides whether the page reloads or goes back.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Views.DrSearch;

public partial class DrSearchWebView : CustomPageNew
{
    /// <summary>
    /// Counts matching navigations while the refresh flag is set: starting at 1, the first "/#/?"
    /// navigation raises it to 2, and the second one triggers the reload.
    /// </summary>
    public int cnt = 1;
    public DrSearchWebView(DrSearchWebviewViewModel drSearchWebviewViewModel)
    {
        InitializeComponent();
        BindingContext = drSearchWebviewViewModel;
        // Hands this page, the bottom bar and the web view to the shared navigation setup before
        // the button visibility is set.
        NavigateBindingContext.MyDoctorsPage(this, BNB, mWebView);
        // Starts in the same state as the fallback branch below, so only doctorAddBtn shows until
        // a navigation changes it.
        reminderAddBtn.IsVisible = false;
        doctorAddBtn.IsVisible = true;
        reminderAddBtnEmpty.IsVisible = false;
        mWebView.Navigated += (sender, e) =>
        {
            string url = e.Url;
            // The profile check runs first, so a URL containing both "profile-page" and
            // "reminders" shows reminderAddBtn.
            if (url.Contains("profile-page"))
            {
                reminderAddBtn.IsVisible = true;
                doctorAddBtn.IsVisible = false;
                reminderAddBtnEmpty.IsVisible = false;
            }
            else if (url.Contains("add-reminder") || url.Contains("reminders"))
            {
                reminderAddBtn.IsVisible = false;
                doctorAddBtn.IsVisible = false;
                reminderAddBtnEmpty.IsVisible = true;
            }
            else
            {
                reminderAddBtn.IsVisible = false;
                doctorAddBtn.IsVisible = true;
                reminderAddBtnEmpty.IsVisible = false;
            }
        };
    }


    protected override void OnAppearing()
    {
        var vm = this.BindingContext as DrSearchWebviewViewModel;
        if (vm != null)
        {
            // The view model gets the bottom bar reference again on every appearance.
            vm.OnPageAppearing();
            vm.BNB = BNB;
        }
        base.OnAppearing();
    }


    public void WebView_Navigated(object sender, WebNavigatedEventArgs e)
    {
        if (this.BindingContext is not DrSearchWebviewViewModel )
        {
            return;
        }
        if (e.Url.Contains("/#/?") && CacheStorageHelper.IsRefreshDrSearch == true)
        {
            if(cnt == 2)
            {
                mWebView.Reload();
                CacheStorageHelper.IsRefreshDrSearch = false;
                cnt = 1;
                BNB.IsVisible = true;

            }
           cnt++;

        }
    }


    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var vm = BindingContext as DrSearchWebviewViewModel;
        if (vm == null)
        {
            return;
        }

        var x = e.Url;

        // These checks are separate ifs, so a URL holding several markers runs every matching
        // branch.
        if (x.Contains("goBack"))
        {
            e.Cancel = true;
            // While the refresh flag is set, the view model reloads the web page instead of going
            // back.
            if (CacheStorageHelper.IsRefreshDrSearch == false)
            {
                await vm.GoBack();
            }
            else
            {
                vm.LoadWebPage();
            }


        }
        if (x.Contains("Mynetwork"))
        {
            e.Cancel = true;

            vm.GoToMyNetwork();


        }
        if (x.Contains("quickShare"))
        {
            e.Cancel = true;
            string email = CacheStorageHelper.NavigatingIdURLs(x, "emailAddress");
            string firstName = CacheStorageHelper.NavigatingIdURLs(x, "firstName");
            string lastName = CacheStorageHelper.NavigatingIdURLs(x, "lastName");
            string clinicName = CacheStorageHelper.NavigatingIdURLs(x, "clinicName");
            vm.GoToQuickShare(email,firstName, lastName , clinicName);


        }

        if (x.Contains("goProfile"))
        {
            string id = CacheStorageHelper.NavigatingId(x, "genericUrl");

            e.Cancel = true;
            await vm.GoToProfilePage(id);
            // The bottom bar is hidden only after the profile navigation has been awaited.
            BNB.IsVisible = false;
        }
        if (x.Contains("CallDoctor"))
        {
            e.Cancel = true;
            string id = CacheStorageHelper.NavigatingIdNumber(x, "DoctorNumber");
            await vm.GoToPhoneDailer(id);
        }

        if (x.Contains("edit-hco"))
        {
            e.Cancel = true;
            CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("qrme");
        }
    }

}
