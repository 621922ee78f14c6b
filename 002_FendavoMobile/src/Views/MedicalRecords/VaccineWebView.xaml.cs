/*
 * Hosts a web view whose navigations act as commands from the page: the constructor binds the view
 * model and passes the page, BNB and mWebView to NavigateBindingContext.VaccineWebview. On
 * appearing, camera and storage-read permissions are requested if not yet granted. Navigating URLs
 * are matched by substring, and the checks are not exclusive, so one URL can trigger several
 * branches.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class VaccineWebView : CustomPageNew
{
    public VaccineWebView(VaccineWebviewViewModel vaccineWebviewViewModel)
	{
		InitializeComponent();
        BindingContext = vaccineWebviewViewModel;
        Fendavo.Mobile.Components.BottomNavigationBar.NavigateBindingContext.VaccineWebview(this, BNB, mWebView);
    }
    protected async override void OnAppearing()
    {
        // Each permission is awaited in turn, so base.OnAppearing runs only after both prompts
        // finish.
        if (await Permissions.CheckStatusAsync<Permissions.Camera>() != PermissionStatus.Granted)
        {
            await Permissions.RequestAsync<Permissions.Camera>();
        }

        if (await Permissions.CheckStatusAsync<Permissions.StorageRead>() != PermissionStatus.Granted)
        {
            await Permissions.RequestAsync<Permissions.StorageRead>();
        }
        base.OnAppearing();
    }

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var vm = BindingContext as VaccineWebviewViewModel;
        if (vm is null) return;
        var Url = e.Url;
        if (Url.Contains("goToVaccineScreen"))
        {
            e.Cancel = true;
            await vm.goToVaccineScreen();
        }
        // Any URL containing "url" is cancelled and sent to the native browser by the id parsed
        // after it.
        if (Url.Contains("url"))
        {
            e.Cancel = true;
            var id = CacheStorageHelper.NavigatingIdNumber(Url, "url");
            await vm.NavigatingToNativeBrowser(id);
        }
        // This branch never cancels navigation; only the exact value "true" shows VaccineAddButton
        // instead of AddButton.
        if (Url.Contains("canAddDose"))
        {
            var id = CacheStorageHelper.NavigatingId(Url, "canAddDose");
            if (id == "true") 
            {
                VaccineAddButton.IsVisible = true;
                AddButton.IsVisible = false;
            }
            else
            {
                VaccineAddButton.IsVisible = false;
                AddButton.IsVisible = true;
            }
        }
    }
}
