/*
 * Hosts a web page for a growthbook view. On each navigation it either reloads a URL passed in the
 * navigation parameters, or builds the growthbook page address from the current account's token
 * and id, the stored language culture, the build date and a store channel chosen by platform.
 * WebViewURL raises PropertyChanged so a bound web view can follow it. The add command calls a
 * script function inside the hybrid web view, and the other methods navigate to the dashboard or
 * the subscription page.
 */
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using System.Windows.Input;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Prism.Commands;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Command = Microsoft.Maui.Controls.Command;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using WebView = Microsoft.Maui.Controls.WebView;
using Environment = System.Environment;

namespace Fendavo.Mobile.Views.Growthbook
{
    public class GrowthbookWebviewViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
	{
		public WebView webView;
		private readonly IAuthService AuthService;
		private readonly IDateTimeFormat dateTimeFormat1;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The getter builds a new Command each time it is read.
		/// </summary>
		public ICommand AddNewValueCommandGB => new Command(async () => await AddValueGB());
		private string channel
		{
			get => _channel;
			set
			{
				// Ordinal comparison skips the notification when the value is unchanged.
				if (string.Equals(_channel, value, StringComparison.Ordinal))
					return;

				_channel = value;
				OnPropertyChanged(nameof(channel));
			}
		}
		protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
		/// <summary>
		/// Kept across navigations, so once a parameter has set it, later visits without the key
		/// reuse it.
		/// </summary>
		private string reloadURL = string.Empty;
		public HybridWebView webView1 = new HybridWebView();


		public GrowthbookWebviewViewModel(INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1) : base(navigationService)
		{
			bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
			AuthService = authService;
			this.dateTimeFormat1 = dateTimeFormat1;
		}

		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			if (parameters != null)
			{
				if (parameters.ContainsKey("reloadURL"))
				{
					var data = parameters["reloadURL"] as string;
					if (data != null)
						reloadURL = data;
				}
			}

			// An empty value or the literal "IFURL" falls through to building the growthbook
			// address instead.
			if (!string.IsNullOrEmpty(reloadURL) && !reloadURL.Equals("IFURL"))
			{
				// Clearing first makes the next assignment a change even when the URI matches the
				// current one, because Uri equality compares by value.
				WebViewURL = null;
				WebViewURL = new Uri(reloadURL);
				webView.Reload();
			}
			else
			{
				try
				{
					var user = await AuthService.GetCurrentAccountBasicsAsync();
					var culture = Preferences.Get("LanguageCulture", null);
					var buildDate = BuildDate.BuildDateValue;

					// On any other platform, channel keeps its earlier value, which starts as
					// null.
					if (DeviceInfo.Platform == DevicePlatform.iOS)
						channel = "apple";
					if (DeviceInfo.Platform == DevicePlatform.Android)
						channel = "google";

					// Any exception here, such as a null account, leaves WebViewURL unchanged and
					// is swallowed silently.
					WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.GrowthBook}/growthbook?tokenId={user.AuthToken}&language={culture}&buildDate={buildDate}&channel={channel}&accountId={user.Id}");

				}
				catch (Exception)
				{
				}
			}


			// Hands this view model to the base class under the "ClassName" key.
			parameters.Add("ClassName", this);
			base.OnNavigatedTo(parameters);
		}

		public override async void OnNavigatedFrom(INavigationParameters parameters)
		{
			try
			{
				parameters.Add("ClassName", this);
				base.OnNavigatedFrom(parameters);
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "GrowthbookWebviewViewModel", "OnNavigatedFrom");
			}
		}

		private Uri _webViewURL;
		public Uri WebViewURL
		{
			get
			{
				return _webViewURL;
			}
			set
			{
				if (_webViewURL == value)
					return;

				_webViewURL = value;
				OnPropertyChanged();
			}
		}


		private string _channel;

		public async Task GoBack()
		{
			await _navigationService.NavigateAsync("/NavigationPage/Dashboard");
		}

		public async Task AddValueGB()
		{
			UserCanAct = false;
			// bool.ToString gives "True", so the script receives the string "True". If the call
			// throws, UserCanAct stays false.
			await webView1.EvaluateJavaScriptAsync("javascript: plusButtonClickGB(\"" + true.ToString() + "\")");
			UserCanAct = true;
		}

		public async Task GoToSubscription()
		{
			try
			{
				AppCenterHelper.AddTrackEvent("Upgrade subscription from growthbook");
				// A relative name pushes onto the current stack, whereas GoBack's leading slash
				// resets the stack to the dashboard.
				await _navigationService.NavigateAsync("SubscriptionWebView");
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "GrowthbookWebviewViewModel", "GoToSubscription");
			}
		}



	}
}
