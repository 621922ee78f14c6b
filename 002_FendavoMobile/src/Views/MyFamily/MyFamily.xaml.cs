using banditoth.MAUI.Multilanguage;
using FFImageLoading.Maui;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.MyFamily;

public partial class MyFamily : Components.CustomPageNew
{
	MyFamilyViewModel viewModel;

	/// <summary>
	/// Static flag shared by every instance; nothing shown here sets it, so any reader sees
	/// whatever value other code last wrote.
	/// </summary>
	public static bool IsMyFamilyActive = false;

	public MyFamily()
	{
		InitializeComponent();

		TitleText = $"{LangResources.MyFamily}";
		ShowNavigationBar = true;

		BindingContext = viewModel = new MyFamilyViewModel();

		// Reload runs on every navigation to the page, not only the first, so the lists refresh
		// after returning from an account.
		NavigatedTo += onNavigatedTo;
	}

    private void onNavigatedTo(object? sender, NavigatedToEventArgs e)
    {
		viewModel.OnAppearing();
    }
}
