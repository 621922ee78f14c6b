/*
 * Hosts the reminders web view and turns navigations to specially marked URLs into view model
 * actions. For each recognised marker, the handler cancels the web navigation and calls the
 * matching RemindersWebviewViewModel method.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services;
using Prism.Modularity;
using Prism.Navigation;
using Microsoft.Maui.Controls;
using System;

namespace Fendavo.Mobile.Views.Reminders
{
    public partial class RemindersWebView : CustomPageNew
    {

        public RemindersWebView(RemindersWebviewViewModel remindersWebviewViewModel)
        {
            this.InitializeComponent();
            BindingContext = remindersWebviewViewModel;

            NavigateBindingContext.RemindersWebview(this, BNB, mWebView);
        }

        private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            var bindingContext = this.BindingContext;

            var vm = bindingContext as RemindersWebviewViewModel;

            if (vm is null)
            {
                return;
            }
            string url = e.Url;

            // The three checks are independent, so a URL containing more than one marker runs each
            // matching action in this order.
            if (url.Contains("goBack"))
            {
                e.Cancel = true;
                await vm.GoBack();
            }

            if(url.Contains("RefreshLocalNotification"))
            {
                e.Cancel = true;
                await vm.RefreshLocalNotification();
            }

            if (url.Contains("CallDoctor"))
            {
                e.Cancel = true;
                // The phone number is taken from the URL's DoctorNumber entry before the dialer is
                // opened.
                string DoctorNumber = CacheStorageHelper.NavigatingIdNumber(url, "DoctorNumber");
                await vm.GoToPhoneDailer(DoctorNumber);
            }
        }
    }
}
