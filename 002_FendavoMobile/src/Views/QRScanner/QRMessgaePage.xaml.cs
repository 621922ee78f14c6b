/*
 * Intercepts link clicks in the page's web view: a navigation whose URL contains a marker word is
 * cancelled before loading and handed to the view model instead.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.QRScanner;

public partial class QRMessgaePage : CustomPageNew
{
    public QRMessgaePage(QRMessgaePageViewModel qRMessgaePageViewModel)
    {
        InitializeComponent();
        BindingContext=qRMessgaePageViewModel;
    }
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        if (BindingContext is not QRMessgaePageViewModel vm)
            return;


        var url = e.Url;
        if (url.Contains("goToHome"))
        {
            e.Cancel = true;
            await vm.CancelClinic();
        }
         // This is not an else-if, so a URL holding both markers cancels once and runs both
         // view-model actions, one after the other.
         if (url.Contains("upgradeSubscription"))
        {
            e.Cancel = true;
          await vm.GoToSubscription();

        }
    }
}
