/*
 * Shows two tabs, each holding a web view, and keeps the page title and tab highlight in step with
 * the selected tab. The constructor paints the first tab as selected. Each selection change swaps
 * the teal and grey colours and loads a translated title. Navigations whose URL contains
 * "SwitchTo" are cancelled and become an account switch through the view model.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Syncfusion.Maui.TabView;


namespace Fendavo.Mobile.Views.MyFamily.WebViewComponent;
public partial class MyFamilyPage : CustomPageNew
{
	readonly ITranslator translator;
	public MyFamilyPage(MyFamilyPageViewModel myFamilyPageViewModel)
	{
		InitializeComponent();

		BindingContext = myFamilyPageViewModel;

		translator = App.RetrieveService<ITranslator>();
		NavigateBindingContext.SwitchAccountsPopup(this, BNB, myNetworkWebview, myFamilyWebview);

		tabView.SelectionChanged += Index_Changed;

		//Apply settings for initial Color between two tabs
		tab1.BackgroundColor = Color.Parse("#43BFB5");
		tab1.TextColor = Color.Parse("#FFFFFF");
		tab2.BackgroundColor = Color.Parse("#F6F6F6");
		tab2.TextColor = Color.Parse("#000000");
	}

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		ShowNavigationBar = true;
	}
	protected override void OnAppearing()
	{
		base.OnAppearing();
	}

	/// <summary>
	/// Changes page title when user switches between Tabview
	/// </summary>
	void Index_Changed(object sender, TabSelectionChangedEventArgs e)
	{
		if (tab2.IsSelected)//MyNetwork
		{
			Title = translator.GetTranslation("MyNetworkTitle");
			tab2.BackgroundColor = Color.Parse("#43BFB5");
			tab1.BackgroundColor = Color.Parse("#F6F6F6");
			tab2.TextColor = Color.Parse("#FFFFFF");
			tab1.TextColor = Color.Parse("#000000");
		}
		else //SwitchAccount
		{
			Title = translator.GetTranslation("SwitchAccount");
			tab1.BackgroundColor = Color.Parse("#43BFB5");
			tab2.BackgroundColor = Color.Parse("#F6F6F6");
			tab1.TextColor = Color.Parse("#FFFFFF");
			tab2.TextColor = Color.Parse("#000000");
		}
	}

	/// <summary>
	/// Intercepts switch-account requests from the web page and switches to the requested account.
	/// </summary>
	private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
	{
		if (this.BindingContext is not MyFamilyPageViewModel myFamilyPageViewModel)
		{
			// Leaving e.Cancel untouched lets the navigation go ahead.
			return;
		}

		var url = e.Url;
		if (url.Contains("SwitchTo"))
		{
			var username = string.Empty;
			// Everything after the first '?' becomes the username, so ".../SwitchTo?user1" gives
			// "user1". With no '?', IndexOf gives -1 and the whole URL is passed.
			username = url.Substring(url.IndexOf('?') + 1);
			// This is set before the await because the handler hands control back to the web view
			// at its first await.
			e.Cancel = true;
			await myFamilyPageViewModel.SwitchAccount(username);
		}
	}
}
