/*
 * Extends the date picker with bindable styling values and a nullable date, so the control can
 * show no date while the base Date always holds one. OnPropertyChanged keeps the two in step: a
 * new NullableDate is copied into Date, a Date change is copied back into NullableDate, and
 * focusing an empty picker sets Date to today, which then fills NullableDate. UpdateDate raises
 * _updatingDate while it writes Date, so that write is not copied back.
 */
using Fendavo.Mobile;
using Syncfusion.Maui.Core.Internals;

namespace Fendavo.Mobile.Components;

public class CustomDatePicker : DatePicker
{
    public static BindableProperty CornerRadiusProperty =
     BindableProperty.Create(nameof(CornerRadius),
             typeof(float),
             typeof(CustomDatePicker),
             defaultValue: 0f,
             defaultBindingMode: BindingMode.OneWay);

    public float CornerRadius
    {
        get => (float)GetValue(CornerRadiusProperty);
        set
        {
            if (CornerRadius == value)
                return;

            SetValue(CornerRadiusProperty, value);
            OnPropertyChanged(nameof(CornerRadius));
        }
    }

    public static BindableProperty HorizontalTextAlignmentProperty =
    BindableProperty.Create(nameof(HorizontalTextAlignment),
            typeof(TextAlignment),
            typeof(CustomDatePicker),
            defaultValue: TextAlignment.Start,
            defaultBindingMode: BindingMode.OneWay);

    public TextAlignment HorizontalTextAlignment
    {
        get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty);
        set
        {
            if (HorizontalTextAlignment == value)
                return;

            SetValue(HorizontalTextAlignmentProperty, value);
            OnPropertyChanged(nameof(HorizontalTextAlignment));
        }
    }

    public static BindableProperty PlaceholderProperty =
      BindableProperty.Create(nameof(Placeholder),
              typeof(string),
              typeof(CustomDatePicker),
              defaultValue: string.Empty,
              defaultBindingMode: BindingMode.OneWay);
    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set
        {
            if (string.Equals(Placeholder, value))
                return;

            SetValue(PlaceholderProperty, value);
            OnPropertyChanged(nameof(Placeholder));
        }
    }

    /// <summary>
    /// Defaults to the opaque RGB colour (86, 85, 84).
    /// </summary>
    public static BindableProperty PlaceholderColorProperty =
    BindableProperty.Create(nameof(PlaceholderColor),
            typeof(Color),
            typeof(CustomDatePicker),
            defaultValue: Color.FromRgb(86, 85, 84),
            defaultBindingMode: BindingMode.OneWay);

    public Color PlaceholderColor
    {
        get => (Color)GetValue(PlaceholderColorProperty);
        set
        {
            if (Equals(PlaceholderColor, value))
                return;

            SetValue(PlaceholderColorProperty, value);
            OnPropertyChanged(nameof(PlaceholderColor));
        }
    }

    /// <summary>
    /// Null means no date is chosen; the binding is two-way by default, so a bound source both sets
    /// the date and gets the user's pick.
    /// </summary>
    public static readonly BindableProperty NullableDateProperty =
        BindableProperty.Create(nameof(NullableDate),
            typeof(DateTime?),
            typeof(CustomDatePicker),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

    public DateTime? NullableDate
    {
        get => (DateTime?)GetValue(NullableDateProperty);
        set
        {
            // Equal values, null to null included, return before storing or calling UpdateDate;
            // this also ends the echo when the Date branch assigns back the same date.
            if (NullableDate == value)
                return;

            if (NullableDate != value)
            {
                SetValue(NullableDateProperty, value);
                // Copies the value into Date; a null value resets Date to the base property's
                // default.
                UpdateDate();
            }
            OnPropertyChanged(nameof(NullableDate));
        }
    }

    /// <summary>
    /// Day first, with a two-digit day and month and a four-digit year.
    /// </summary>
    public static BindableProperty DateFormatProperty =
    BindableProperty.Create(nameof(DateFormat),
            typeof(string),
            typeof(CustomDatePicker),
            defaultValue: "dd/MM/yyyy",
            defaultBindingMode: BindingMode.OneWay);

    public string DateFormat
    {
        get => (string)GetValue(DateFormatProperty);
        set
        {
            if (string.Equals(DateFormat, value))
                return;

            SetValue(DateFormatProperty, value);
            OnPropertyChanged(nameof(DateFormat));
        }
    }

    public static readonly BindableProperty BorderColorProperty =
        BindableProperty.Create(nameof(BorderColor),
            typeof(Microsoft.Maui.Graphics.Color),
            typeof(CustomDatePicker),
            defaultValue: Colors.Transparent,
            defaultBindingMode: BindingMode.OneWay);

    public Microsoft.Maui.Graphics.Color BorderColor
    {
        get => (Microsoft.Maui.Graphics.Color)GetValue(BorderColorProperty);
        set
        {
            if (Equals(BorderColor, value))
                return;

            SetValue(BorderColorProperty, value);
            OnPropertyChanged(nameof(BorderColor));
        }
    }

    public static readonly BindableProperty BorderWidthProperty =
        BindableProperty.Create(nameof(BorderWidth),
            typeof(int),
            typeof(CustomDatePicker),
            defaultValue: 0,
            defaultBindingMode: BindingMode.OneWay);

    public int BorderWidth
    {
        get => (int)GetValue(BorderWidthProperty);
        set
        {
            if (BorderWidth == value)
                return;

            SetValue(BorderWidthProperty, value);
            OnPropertyChanged(nameof(BorderWidth));
        }
    }

    /// <summary>
    /// True only during UpdateDate's write to Date, so the Date branch below skips copying that
    /// write into NullableDate.
    /// </summary>
    private bool _updatingDate;

    private void UpdateDate()
    {
        _updatingDate = true;
        try
        {
            // Date cannot be null, so an empty NullableDate maps to DateProperty's default; the
            // finally block clears the flag even if this throws, so later picks still reach
            // NullableDate.
            Date = NullableDate ?? (DateTime)DateProperty.DefaultValue;
        }
        finally
        {
            _updatingDate = false;
        }
    }

    protected override void OnPropertyChanged(string? propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == IsFocusedProperty.PropertyName)
        {
            // Only gaining focus acts.
            if (IsFocused)
            {
                // With no date, Date is set to today with the flag clear, so any resulting Date
                // change fills NullableDate; with a date, the Date notice is raised again, and its
                // echo into NullableDate stops at the setter's equality check.
                if (!NullableDate.HasValue)
                    Date = DateTime.Today;
                else
                    OnPropertyChanged(DateProperty.PropertyName);
            }
        }
        else if (propertyName == DateProperty.PropertyName)
        {
            // Any Date change, including a user pick, fills NullableDate and so ends the no-date
            // state, except the change UpdateDate makes from NullableDate itself.
            if (!_updatingDate)
                NullableDate = Date;
        }
        else if (propertyName == NullableDateProperty.PropertyName)
        {
            // Bindings store NullableDate through SetValue, skipping the setter, so this branch is
            // what copies a bound date into Date; a null leaves Date as it is, since only the
            // setter's UpdateDate resets it.
            if (NullableDate.HasValue)
                Date = NullableDate.Value;
        }
    }
}
