/*
 * Shows moods in a web view page bound to its view model and wired by
 * NavigateBindingContext.MoodsWebview; navigations are intercepted as on the journals page, with
 * no permission requests.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.Pregnancy.Moods
{
    public partial class MoodsWebPage : CustomPageNew
    {
        public MoodsWebPage(MoodsWebViewModel moodsWebViewModel)
        {
            this.InitializeComponent();
            this.BindingContext = moodsWebViewModel;
            NavigateBindingContext.MoodsWebview(this, BNB, mWebView);
        }
        private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            if (BindingContext is not MoodsWebViewModel viewModel)
            {
                return;
            }
            var url = e.Url;
            // Contains matches the marker anywhere in the URL, including its query string.
            if (url.Contains("goBack"))
            {
                e.Cancel = true;
                await viewModel.GoBack();
            }
            // The two checks are independent, so a URL holding both markers still triggers GoBack.
            if (url.Contains("saved_btn"))
            {
                e.Cancel = true;
            }
        }
    }
}
