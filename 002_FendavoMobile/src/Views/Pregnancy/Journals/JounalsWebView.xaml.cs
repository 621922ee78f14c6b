/*
 * Shows journals in a web view page: the view model becomes the binding context, then
 * NavigateBindingContext.MyJournalsPage wires the page, BNB and mWebView together. On appearing,
 * camera and storage-read permissions are requested when not granted, and web view navigations
 * carrying marker strings are intercepted.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Microsoft.Maui.ApplicationModel;

namespace Fendavo.Mobile.Views.Pregnancy.Journals
{
    public partial class JounalsWebView :  CustomPageNew
    {
        public JounalsWebView(JournalsWebViewModel journalsWebViewModel)
        {
            this.InitializeComponent();
            this.BindingContext = journalsWebViewModel;
            NavigateBindingContext.MyJournalsPage(this, BNB, mWebView);
        }

        protected override async void OnAppearing()
        {
            // The checks run one after another, so the storage prompt waits for the camera
            // request, and base.OnAppearing runs only after both.
            var status = await Permissions.CheckStatusAsync<Permissions.Camera>();

            if (status != PermissionStatus.Granted)
            {
                await Permissions.RequestAsync<Permissions.Camera>();
            }

            var statusRead = await Permissions.CheckStatusAsync<Permissions.StorageRead>();

            if (statusRead != PermissionStatus.Granted)
            {
                await Permissions.RequestAsync<Permissions.StorageRead>();
            }

            base.OnAppearing();
        }

        private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // Any other binding context leaves the navigation uncancelled.
            if (BindingContext is not JournalsWebViewModel viewModel)
            {
                return;
            }

            var url = e.Url;

            if (url.Contains("goBack"))
            {
                // Cancel is set before the await because the async void handler returns to the web
                // view at its first await.
                e.Cancel = true;
                await viewModel.GoBack();
            }

            if (url.Contains("saved_btn"))
            {
                e.Cancel = true;
            }
        }
    }
}
