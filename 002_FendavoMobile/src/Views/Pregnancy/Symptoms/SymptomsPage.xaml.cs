/*
 * Hosts a web view and filters its navigation: URLs containing "goBack" are cancelled and passed
 * to the view model's GoBack, and those containing "saved_btn" are only cancelled.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.Pregnancy.Symptoms
{
  public partial class SymptomsPage : CustomPageNew
  {
    public SymptomsPage(SymptomsWebViewModel symptomsWebViewModel)
    {
      InitializeComponent();

      BindingContext = symptomsWebViewModel;
      
      Components.BottomNavigationBar.NavigateBindingContext.SymptomsWebview(this, BNB, mWebView);

    }


    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
      var vViewModel = BindingContext as SymptomsWebViewModel;
      // If the binding context is some other type, every navigation goes ahead unfiltered.
      if (vViewModel == null) return;

      var vURL = e.Url;
      if (vURL.Contains("goBack"))
      {
        e.Cancel = true;
        await vViewModel.GoBack();
      }
      if (vURL.Contains("saved_btn"))
      {
        e.Cancel = true;
      }
    }


  }
}
