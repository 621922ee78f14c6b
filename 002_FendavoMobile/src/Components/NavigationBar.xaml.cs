/*
 * A reusable header view exposes a command, a title, an action label and an image as bindable
 * values. Each setter skips values equal to the current one and raises a property change
 * notification after storing. Only the image has a change callback, which loads the value as a
 * file image into ActionImage. The back handler chooses between popping inside a modal
 * NavigationPage, closing that modal, and popping the bar's own navigation stack.
 */
using System.Windows.Input;
using Fendavo.Mobile.Extensions;

namespace Fendavo.Mobile.Components;

public partial class NavigationBar : ContentView
{
    public NavigationBar()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Compared with Equals, so a different command instance of the same type still counts as a
    /// change.
    /// </summary>
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(NavigationBar), null);
    public ICommand Command
    {
        get { return (ICommand)GetValue(CommandProperty); }

        set
        {
            if (Equals(Command, value)) return;

            SetValue(CommandProperty, value);
            OnPropertyChanged();
        }
    }

    public static BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(NavigationBar), string.Empty);
    public string Title
    {
        get { return (string)GetValue(TitleProperty); }

        set
        {
            if (string.Equals(Title, value, StringComparison.Ordinal)) return;

            SetValue(TitleProperty, value);
            OnPropertyChanged();
        }
    }

    public static BindableProperty LabelActionProperty = BindableProperty.Create(nameof(LabelAction), typeof(string), typeof(NavigationBar), string.Empty);
    public string LabelAction
    {
        get { return (string)GetValue(LabelActionProperty); }

        set
        {
            if (string.Equals(LabelAction, value, StringComparison.Ordinal)) return;

            SetValue(LabelActionProperty, value);
            OnPropertyChanged();
        }
    }

    private async void BackButtonPressed(object sender, EventArgs e)
    {
        // Takes the first NavigationPage on the modal stack; a null Navigation or ModalStack
        // leaves page null.
        var page = Navigation?.ModalStack?.FirstOrDefault(x => x is NavigationPage);

        // With two or more pages inside that modal, going back means popping one of them, not
        // closing the modal.
        if (page != null && page.Navigation.NavigationStack.Count > 1)
        {
            await page.Navigation.PopAsync();
            return;
        }

        // Example: modal NavigationPage holds just [A] and ParentPage returns A, so the whole
        // modal closes; otherwise the bar's own stack is popped.
        if (page?.Navigation?.NavigationStack?.Count == 1 && page?.Navigation?.NavigationStack?.LastOrDefault() == this.ParentPage())
            await Navigation.PopModalAsync();
        else
            await Navigation.PopAsync();
    }

    /// <summary>
    /// Defaults to an empty string and binds two-way unless a binding says otherwise.
    /// </summary>
    public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(NavigationBar), "", BindingMode.TwoWay, propertyChanged: ImageSourcePropertyChanged);
    public string Image
    {
        get { return GetValue(ImageProperty)?.ToString(); }

        set
        {
            if (string.Equals(Image, value, StringComparison.Ordinal)) return;

            SetValue(ImageProperty, value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Null clears the image; any other value is converted to a string and used as a file path.
    /// </summary>
    private static void ImageSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        (bindable as NavigationBar).ActionImage.Source = newValue == null ? null : ImageSource.FromFile(newValue.ToString());
    }
}
