/*
 * Hosts a web feed in a page and turns the feed's navigations into native actions. The navigating
 * handler cancels special URLs and routes them by substring to view-model calls for going back,
 * reminders, dynamic pages, named pages or the system browser. The navigated handler and the
 * goBack paths show the bottom bar and floating button again when CacheStorageHelper's shared
 * search-refresh flag is set.
 */
using System;
using System.Web;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;

namespace Fendavo.Mobile.Views.Feed;

public partial class FeedsWebView : CustomPageNew
{
	/// <summary>
	/// Counts hash-route navigations while the search-refresh flag is set; the bars reappear on the
	/// second one.
	/// </summary>
	public int cnt = 1;
    public FeedsWebView(FeedsWebviewViewModel feedsWebviewViewModel)
    {

        InitializeComponent();

        this.BindingContext = feedsWebviewViewModel;
        NavigateBindingContext.FeedsPageComponent(this, BNB, mWebView);
    }

    protected override async void OnAppearing()
	{
        // Requests camera access on every appearance unless it is already granted.
        var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
        if (status != PermissionStatus.Granted)
        {
            await Permissions.RequestAsync<Permissions.Camera>();
        }
		if (BindingContext is FeedsWebviewViewModel vm)
		{
			vm.OnPageAppearing();
			vm.BNB = this.BNB;
			vm.FAB = this.FAB;
			
		}
		base.OnAppearing();
	}

	private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
	{
		var bindingContext = this.BindingContext;
		
		FeedsWebviewViewModel vm = bindingContext as FeedsWebviewViewModel;

		if (vm == null)
			return;

		string url = e.Url;

		// These checks are separate ifs, so a URL containing several tokens runs every matching
		// branch in order.
		if (url.Contains("goBack"))
		{
			// Cancel is set before the first await, because the web view reads it when the handler
			// returns at that await.
			e.Cancel = true;
			
			await vm.GoBack();

			if (CacheStorageHelper.IsRefreshDrSearch == true)
			{
				CacheStorageHelper.IsRefreshDrSearch = false;
				BNB.IsVisible = true;
				FAB.IsVisible = true;
			}
		}

		if (url.Contains("goReminder"))
		{
			e.Cancel = true;

			string frequency = string.Empty;
			Uri uri = new Uri(url);
			string title = HttpUtility.ParseQueryString(uri.Query).Get("title");
			string frequencyUnit = HttpUtility.ParseQueryString(uri.Query).Get("frequencyUnit");
			string frequencyNumber = HttpUtility.ParseQueryString(uri.Query).Get("frequencyNumber");
			string message = HttpUtility.ParseQueryString(uri.Query).Get("message");


			// Codes 1, 2 and 3 become Week, Month and Year; any other or missing code leaves the
			// unit empty.
			switch (frequencyUnit)
			{
				case "1":
					frequency = "Week";
					break;
				case "2":
					frequency = "Month";
					break;
				case "3":
					frequency = "Year";
					break;

			}

			if (string.IsNullOrEmpty(frequencyNumber))
			{
				frequencyNumber = "0";
			}
			// For example, frequencyUnit=2 with no frequencyNumber yields
			// frequencyUnit=Month&frequencyNumber=0.
			string text = "title=" + title + "&frequencyUnit=" + frequency + "&frequencyNumber=" + frequencyNumber + "&message=" + message;
			await vm.NavigateToReminders(text);
		}

		// Navigating to dynamic page
		if (url.Contains("goToNewPage") && url.Contains("genericUrl"))
		{
			e.Cancel = true;
			string navigate_To_Page = CacheStorageHelper.NavigatingId(url, "genericUrl");

			await vm.NavigatingToDynamicWebPage(navigate_To_Page);
		}

		if (url.Contains("GoToPage"))
		{
			e.Cancel = true;
			string pageName = CacheStorageHelper.NavigatingId(url, "name");
			await vm.NavigateToPage(pageName);
		}

		// Any URL without feed in it is kept out of the web view and opened in the native browser,
		// with the external-link flag set first.
		if (!url.Contains("feed"))
		{
			e.Cancel = true;
			CacheStorageHelper.isExternalLinkOpening = true;
			await vm.NavigatingToNativeBrowser(url);
		}

		if (url.Contains("PostButton_Clicked"))
		{
			e.Cancel = true;
		}

		if (url.Contains("noRefreshGoBack"))
		{
			e.Cancel = true;
			vm.OnPageAppearing();
			if (CacheStorageHelper.IsRefreshDrSearch == true)
			{
				CacheStorageHelper.IsRefreshDrSearch = false;
				BNB.IsVisible = true;
				FAB.IsVisible = true;
			}
		}

	}


	protected override bool OnBackButtonPressed()
	{
		// Returning false keeps the default back handling.
		CacheStorageHelper.IsRefreshWebView = false;
		return false;
	}

	public void WebView_Navigated(object sender, WebNavigatedEventArgs e)
	{
		if (!(this.BindingContext is FeedsWebviewViewModel viewModel))
		{
			return;
		}

		var url = e.Url;

		if (url.Contains("/#/?"))
		{
			if (CacheStorageHelper.IsRefreshDrSearch == true)
			{
				if (cnt == 2)
				{
					BNB.IsVisible = true;
					FAB.IsVisible = true;
					CacheStorageHelper.IsRefreshDrSearch = false;
					cnt = 1;
				}
				// This also runs right after a reset, which leaves cnt at 2.
				cnt++;
			}
		}

	}
}
