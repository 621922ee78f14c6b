/*
 * Shows a cached image clipped to a circle, with a bindable border colour, given as a colour
 * string, and a border width. The constructor adds a plain circle transformation, and any change
 * to either border value rebuilds the transformation list with a bordered circle.
 */
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using System.Runtime.CompilerServices;

namespace Fendavo.Mobile.Components;

public class CustomCircleImage : FFImageLoading.Maui.CachedImage
{
    /// <summary>
    /// Transparent by default, so a border that is given only a size draws nothing visible until a
    /// colour is set.
    /// </summary>
    public static readonly BindableProperty BorderColorProperty =
        BindableProperty.Create(nameof(BorderColor),
            typeof(string),
            typeof(CustomCircleImage),
            defaultValue: "#00FFFFFF", // Δίνουμε ρητά λευκό διαφανές χρώμα
            defaultBindingMode: BindingMode.OneWay);

    public string BorderColor
    {
        get => (string)GetValue(BorderColorProperty);
        set
        {
            if (string.Equals(BorderColor, value))
                return;

            SetValue(BorderColorProperty, value);
            OnPropertyChanged(nameof(BorderColor));
        }
    }

    public static readonly BindableProperty BorderSizeProperty =
        BindableProperty.Create(nameof(BorderSize),
            typeof(double),
            typeof(CustomCircleImage),
            defaultValue: 0.0,
            defaultBindingMode: BindingMode.OneWay);

    public double BorderSize
    {
        get => (double)GetValue(BorderSizeProperty);
        set
        {
            if (BorderSize == value)
                return;

            SetValue(BorderSizeProperty, value);
            OnPropertyChanged(nameof(BorderSize));
        }
    }

    public CustomCircleImage()
    {
        Transformations.Add(new CircleTransformation());
    }

	protected override void OnPropertyChanged([CallerMemberName] string? propertyName = null)
	{
		base.OnPropertyChanged(propertyName);

		if (propertyName == nameof(BorderColor) || propertyName == nameof(BorderSize))
		{
			// Clearing first keeps a single circle transformation in the list; adding without it
			// would stack the bordered circle on the plain one, or on an older bordered one.
			Transformations.Clear();
			Transformations.Add(new CircleTransformation(BorderSize, BorderColor));
		}
	}
	
}
