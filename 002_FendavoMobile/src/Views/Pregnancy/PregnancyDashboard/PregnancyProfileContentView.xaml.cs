/*
 * Shows the cached profile picture and, when tapped, runs the profile command of the dashboard
 * landing view model set as binding context, passing that same view model as the command
 * parameter.
 */
namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

public partial class PregnancyProfileContentView : ContentView
{
    public static readonly BindableProperty ImageSourceProperty =
       BindableProperty.Create(
           propertyName: "ImageSource",
           returnType: typeof(string),
           declaringType: typeof(Components.CustomProfileSettingsHeader),
           defaultValue: string.Empty,
           defaultBindingMode: BindingMode.OneWay);

    public string ImageSource
    {
        get { return (string)GetValue(ImageSourceProperty); }
        set
        {
            // Ordinal comparison; assigning an equal value returns early, so no change
            // notification is raised.
            if (string.Equals(ImageSource, value, StringComparison.Ordinal))
            {
                return;
            }

            SetValue(ImageSourceProperty, value);
            OnPropertyChanged();
        }
    }

    public PregnancyProfileContentView()
	{
		InitializeComponent();
        // Assigned once here at construction from the cached picture.
        image.Source = Helper.CacheStorageHelper.ProfilePicture;
        
    }
    private void OnPregnancyProfileTapped(object sender, EventArgs e)
    {
        // Taps with any other binding context, or none, do nothing.
        if (BindingContext is PregnancyDashboardLandingPageViewModel)
        {
            (BindingContext as PregnancyDashboardLandingPageViewModel).ProfileTapCommand.Execute((BindingContext as PregnancyDashboardLandingPageViewModel));
        }
    }
}
