using banditoth.MAUI.Multilanguage;
using FFImageLoading.Maui;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.TranslationResources;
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

	public MyFamily(MyFamilyViewModel familyViewModel)
	{
		InitializeComponent();

		TitleText = $"{Translations.MyFamily}";
		ShowNavigationBar = true;

		BindingContext = viewModel = familyViewModel;

		// The view model reloads in OnNavigatedTo, which runs on every navigation to the page, so
		// the lists refresh after returning from an account.
	}
}
