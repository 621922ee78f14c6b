using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views;

public partial class LoadingPage : CustomPageNew
{
    public LoadingPage(LoadingPageViewModel loadingPageViewModel)
    {
        InitializeComponent();
        BindingContext = loadingPageViewModel;
        // The view model shows or hides the Next button through this hook while it signs in.
        loadingPageViewModel.btnVisible = visible => nextButton.IsVisible = visible;
    }
}
