/*
 * Catches web view links whose URL holds a known marker and sends them to view model navigation
 * instead.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyWebView;

public partial class PregnancyWebView : CustomPageNew
{
	#region Constructor

	public PregnancyWebView(PregnancyWebviewViewModel pregnancyWebviewViewModel)
	{
		InitializeComponent();

		BindingContext = pregnancyWebviewViewModel;

		NavigateBindingContext.PregnancyWebview(this, BNB, mWebView);
	}
	#endregion



	#region WebView
	private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
	{
		var bindingContext = this.BindingContext;
		// Without the expected view model, every URL loads normally.
		if (!(bindingContext is PregnancyWebviewViewModel vm))
		{
			return;
		}
		// Checks are separate and case-sensitive, so a URL holding both goBack and Symptoms runs
		// both navigations in order.
		if (e.Url.Contains("goBack"))
		{
			// Cancel must be set before the await, because the handler returns to the web view at
			// its first await.
			e.Cancel = true;
			await vm.GoBack();
		}
		if (e.Url.Contains("MoodsTracker"))
		{
			e.Cancel = true;
			await vm.goToMoods();
		}
		if (e.Url.Contains("JournalEntries"))
		{
			e.Cancel = true;
			await vm.goToJournals();
		}
		if (e.Url.Contains("Symptoms"))
		{
			e.Cancel = true;
			await vm.goToSymptoms();
		}
	}
	#endregion

}
