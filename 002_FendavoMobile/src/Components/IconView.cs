/*
 * A plain View that holds a colour and a string source as bindable properties; it contains no
 * drawing code itself, so it only carries values for whatever renders the type.
 */
namespace Fendavo.Mobile.Components;

public class IconView : View
{
    public static readonly BindableProperty ForegroundProperty =
        BindableProperty.Create(
            nameof(Foreground),
            typeof(Color),
            typeof(IconView));

    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(
            nameof(Source),
            typeof(string), typeof(IconView));

    public Color Foreground
    {
        get => (Color)GetValue(ForegroundProperty);
        set
        {
            // Static object.Equals tolerates a null current or new colour without throwing.
            if (Equals(Foreground, value))
                return;

            SetValue(ForegroundProperty, value);
            OnPropertyChanged();
        }
    }

    public string Source
    {
        get => (string)GetValue(SourceProperty);
        set
        {
            // Static string.Equals compares ordinally and treats two nulls as equal.
            if (string.Equals(Source, value))
                return;

            SetValue(SourceProperty, value);
            OnPropertyChanged();
        }
    }
}
