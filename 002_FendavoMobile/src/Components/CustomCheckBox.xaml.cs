/*
 * An image used as a check box, whose selected state is a bool that binds both ways and defaults
 * to false; the constructor builds the layout declared in the matching XAML.
 */
using System.ComponentModel;

namespace Fendavo.Mobile.Components;

public partial class CustomCheckBox : Image, INotifyPropertyChanged
{
    public static readonly BindableProperty IsSelectedProperty =
        BindableProperty.Create(
            nameof(IsSelected),
            typeof(bool),
            typeof(CustomCheckBox),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay);

    public bool IsSelected
    {
        get => (bool)GetValue(IsSelectedProperty);
        set
        {
            // Skipping equal values stops a two-way binding from bouncing the same value back and
            // forth.
            if (IsSelected == value)
                return;

            SetValue(IsSelectedProperty, value);
            OnPropertyChanged(nameof(IsSelected)); // Notify for UI updates
        }
    }

    public CustomCheckBox()
	{
		InitializeComponent();
	}
}
