/*
 * A content view that shows a floating button with an image and a command, both as bindable
 * properties. Setting Image goes through ImageSourcePropertyChanged, which turns the string into
 * the ImageSource of the FAB element declared in the XAML. Command is only stored and exposed for
 * binding here.
 */
using System.Windows.Input;

namespace Fendavo.Mobile.Components;

public partial class FloatingActionButton : ContentView
{
    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(
            nameof(Command),
            typeof(ICommand),
            typeof(FloatingActionButton));

    public static readonly BindableProperty ImageProperty =
        BindableProperty.Create(
            nameof(Image),
            typeof(string), typeof(FloatingActionButton),
            "",
            BindingMode.TwoWay,
            propertyChanged: ImageSourcePropertyChanged);

    public FloatingActionButton()
    {
        InitializeComponent();
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set
        {
            if (Equals(Command, value))
                return;

            SetValue(CommandProperty, value);
            OnPropertyChanged();
        }
    }

    public string Image
    {
        // The default value is an empty string, so an unset Image reads back as "" rather than
        // null.
        get => GetValue(ImageProperty)?.ToString();
        set
        {
            // Skips SetValue and the extra notification when the path is unchanged; static
            // string.Equals also accepts null on either side.
            if (string.Equals(Image, value))
                return;

            SetValue(ImageProperty, value);
            OnPropertyChanged();
        }
    }

    private static void ImageSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (FloatingActionButton)bindable;
        // A null value clears the picture; any other value goes through the implicit
        // string-to-ImageSource conversion.
        control.FAB.Source = newValue is null ? null : (ImageSource)newValue.ToString();
    }
}
