/*
 * A Frame-based tile control that keeps its state in bindable properties so XAML can bind to them:
 * a name, value, image, date, year, title placement and a QR flag. Each property setter compares
 * the new value with the current one and returns early when they match. Otherwise it stores the
 * value with SetValue and raises a change notification under that property's name. Bindings write
 * through the BindableProperty fields and skip these setters, so the early-return checks apply
 * only to code that assigns the properties directly.
 */
using FFImageLoading.Maui;
using System.ComponentModel;

namespace Fendavo.Mobile.Components;
public partial class CustomFrameTile : Frame, INotifyPropertyChanged
{

    /// <summary>
    /// Defaults to false and binds TwoWay by default, as do the other properties except Date and
    /// Year.
    /// </summary>
    public static readonly BindableProperty HasQRProperty = BindableProperty.Create(nameof(HasQR), typeof(bool), typeof(CustomFrameTile), false, BindingMode.TwoWay);


    public static readonly BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(string), typeof(CustomFrameTile), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(CustomFrameTile), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// Unlike Name and Value, which default to an empty string, this default is null, so code
    /// reading Image must allow for a null string.
    /// </summary>
    public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(CustomFrameTile), null, BindingMode.TwoWay);

    public static readonly BindableProperty TitleVerticalPositionProperty = BindableProperty.Create(nameof(TitleVerticalPosition), typeof(TitleVerticalPositionEnum), typeof(CustomFrameTile), TitleVerticalPositionEnum.Start, BindingMode.TwoWay);

    /// <summary>
    /// Date and Year default to OneWay, so a binding pushes source values into the tile but values
    /// set here do not flow back to the source.
    /// </summary>
    public static readonly BindableProperty DateProperty = BindableProperty.Create(
    nameof(Date),  // The name of the bindable property
    typeof(string),  // The type of the bindable property
    typeof(CustomFrameTile),  // The owner type of the property
    string.Empty,  // Default value
    BindingMode.OneWay);

    public static readonly BindableProperty YearProperty = BindableProperty.Create(
        nameof(Year),
        typeof(string),
        typeof(CustomFrameTile),
        string.Empty,
        BindingMode.OneWay);

    public CustomFrameTile()
    {
        // Loads the XAML layout; it must run before any element declared there is used.
        InitializeComponent();


    }

    public string Name
    {
        get { return (string)GetValue(NameProperty); }
        set
        {
            // Ordinal comparison treats strings that differ only in case as different, so changing
            // "abc" to "ABC" still stores the value and notifies.
            if (string.Equals(Name, value, StringComparison.Ordinal))
                return;

            SetValue(NameProperty, value);
            OnPropertyChanged(nameof(Name));
        }
    }
    public string Value
    {
        get { return (string)GetValue(ValueProperty); }
        set
        {
            if (string.Equals(Value, value, StringComparison.Ordinal))
                return;

            SetValue(ValueProperty, value);
            OnPropertyChanged(nameof(Value));
        }
    }
    public string Image
    {
        get { return (string)GetValue(ImageProperty); }
        set
        {
            if (string.Equals(Image, value, StringComparison.Ordinal))
                return;

            SetValue(ImageProperty, value);
            OnPropertyChanged(nameof(Image));
        }
    }


    public TitleVerticalPositionEnum TitleVerticalPosition
    {
        get { return (TitleVerticalPositionEnum)GetValue(TitleVerticalPositionProperty); }
        set
        {
            // Enum values are compared directly, so assigning Start while the value is already
            // Start does nothing.
            if (TitleVerticalPosition == value)
                return;

            SetValue(TitleVerticalPositionProperty, value);
            OnPropertyChanged(nameof(TitleVerticalPosition));
        }
    }

    public string Date
    {
        get => (string)GetValue(DateProperty);
        set
        {
            if (!string.Equals(Date, value, StringComparison.Ordinal))
            {
                SetValue(DateProperty, value);
                OnPropertyChanged(nameof(Date));
            }
        }
    }

    public string Year
    {
        get => (string)GetValue(YearProperty);
        set
        {
            if (!string.Equals(Year, value, StringComparison.Ordinal))
            {
                SetValue(YearProperty, value);
                OnPropertyChanged(nameof(Year));
            }
        }
    }

    public bool HasQR
    {
        get { return (bool)GetValue(HasQRProperty); }
        set
        {
            if (HasQR == value)
                return;

            SetValue(HasQRProperty, value);
            OnPropertyChanged(nameof(HasQR));
        }
    }
}
