/*
 * Hosts a web page and intercepts its navigations: when the page tries to load any URL containing
 * "goBack", the load is cancelled and the bound view model navigates the app back instead.
 */
using Fendavo.Mobile.Helper;
using System;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Extensions.DependencyInjection;
using CommunityToolkit.Maui.Layouts;
using Plugin.LocalNotification;
using Syncfusion.Maui.TabView;

using Prism;
using Prism.Ioc;

using CommunityToolkit.Maui.Animations;
using CommunityToolkit.Maui;

using Plugin.InAppBilling;
using System.Timers;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Appointments;

public partial class AppointmentWebview : CustomPageNew
{
	public AppointmentWebview()
	{
		InitializeComponent();
    }

    /// <summary>
    /// Fires before every navigation, so the check runs on each link; without a bound view model
    /// the navigation proceeds untouched.
    /// </summary>
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var viewModel = this.BindingContext as AppointmentWebviewViewModel;

        if (viewModel == null)
        {
            return;
        }

        if (e.Url.Contains("goBack"))
        {
            e.Cancel = true; // Cancel the navigation
            await viewModel.GoBack(); // Trigger your method
        }
    }
}
