/*
 * Hosts the pregnancy dashboard as three tabs and keeps the selected tab and the colors of three
 * tab-item frames in step. A tab can be chosen in two ways: by tapping a frame, or through a
 * deeplink action that the page gives its view model each time it appears. Both ways map index 0
 * to BabyFrame, 1 to MotherFrame and 2 to CareFrame. The chosen frame is colored #43BFB5 and the
 * other two #FFFF.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.TabView;
using System;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

public partial class PregnancyDashboardLandingPage : global::Fendavo.Mobile.Components.CustomPageNew
{
	public PregnancyDashboardLandingPage(PregnancyDashboardLandingPageViewModel pregnancyDashboardLandingPageViewModel)
	{
		InitializeComponent();
		BindingContext = pregnancyDashboardLandingPageViewModel;
		// InitializeComponent has to run first so that BNB exists before it is wired into the
		// bottom navigation bar.
		Fendavo.Mobile.Components.BottomNavigationBar.NavigateBindingContext.Pregnacy(this, BNB);
	}

	protected override void OnAppearing()
	{
		var BindingContext = this.BindingContext;
		PregnancyDashboardLandingPageViewModel? vm = BindingContext as PregnancyDashboardLandingPageViewModel;
		if (vm is not null)
		{
			// Plain assignment replaces any action set on an earlier appearance. The obj argument
			// is ignored, and DeeplinkValue is read when the action runs, not when it is set.
			vm.DeeplinkTapAction = obj =>
			{
				if (vm.DeeplinkValue == "Child")
				{
					this.tabView.SelectedIndex = 0;
					this.CareFrame.BackgroundColor = Color.FromArgb("#FFFF");
					this.MotherFrame.BackgroundColor = Color.FromArgb("#FFFF");
					this.BabyFrame.BackgroundColor = Color.FromArgb("#43BFB5");
					return;
				}
				if (vm.DeeplinkValue == "Mother")
				{
					this.tabView.SelectedIndex = 1;
					this.CareFrame.BackgroundColor = Color.FromArgb("#FFFF");
					this.MotherFrame.BackgroundColor = Color.FromArgb("#43BFB5");
					this.BabyFrame.BackgroundColor = Color.FromArgb("#FFFF");
					return;
				}
				// Any other DeeplinkValue, null included, falls through to the third tab.
				this.tabView.SelectedIndex = 2;
				this.CareFrame.BackgroundColor = Color.FromArgb("#43BFB5");
				this.MotherFrame.BackgroundColor = Color.FromArgb("#FFFF");
				this.BabyFrame.BackgroundColor = Color.FromArgb("#FFFF");
			};
		}
		base.OnAppearing();
	}

	/// <summary>
	/// Compares the sender by reference with each frame. A sender that is not one of them leaves
	/// the tab and the colors unchanged.
	/// </summary>
	private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
		if (sender as SfTabItem == BabyFrame)
		{
			tabView.SelectedIndex = 0;
			CareFrame.BackgroundColor = Color.FromArgb("#FFFF");
			MotherFrame.BackgroundColor = Color.FromArgb("#FFFF");
			BabyFrame.BackgroundColor = Color.FromArgb("#43BFB5");
		}
		else
		{
			if (sender as SfTabItem == MotherFrame)
			{
				tabView.SelectedIndex = 1;
				CareFrame.BackgroundColor = Color.FromArgb("#FFFF");
				MotherFrame.BackgroundColor = Color.FromArgb("#43BFB5");
				BabyFrame.BackgroundColor = Color.FromArgb("#FFFF");
			}
			else
			{
				if (sender as SfTabItem == CareFrame)
				{
					tabView.SelectedIndex = 2;
					CareFrame.BackgroundColor = Color.FromArgb("#43BFB5");
					MotherFrame.BackgroundColor = Color.FromArgb("#FFFF");
					BabyFrame.BackgroundColor = Color.FromArgb("#FFFF");
				}
			}
		}
	}
}
