using System;

namespace Fendavo.Mobile.Components
{
    /// <summary>
    /// Custom Time Picker
    /// </summary>
    public class CustomTimePicker : TimePicker
    {
        /// <summary>
        /// Identifies the <see cref="CornerRadius"/> bindable property.
        /// </summary>
        public static BindableProperty CornerRadiusProperty =
                BindableProperty.Create(
                    nameof(CornerRadius),
                    typeof(float),
                    typeof(CustomTimePicker),
                    0.0f,
                    BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="HorizontalTextAlignment"/> bindable property.
        /// </summary>
        public static BindableProperty HorizontalTextAlignmentProperty =
                BindableProperty.Create(
                    nameof(HorizontalTextAlignment),
                    typeof(TextAlignment),
                    typeof(CustomTimePicker),
                    TextAlignment.Start,
                    BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Placeholder"/> bindable property.
        /// </summary>
        public static BindableProperty PlaceholderProperty =
                BindableProperty.Create(
                    nameof(Placeholder),
                    typeof(string),
                    typeof(CustomTimePicker),
                    string.Empty,
                    BindingMode.TwoWay);
        /// <summary>
        /// Identifies the <see cref="PlaceholderColor"/> bindable property.
        /// </summary>
        public static BindableProperty PlaceholderColorProperty =
                BindableProperty.Create(
                    nameof(PlaceholderColor),
                    typeof(Color),
                    typeof(CustomTimePicker),
                    Color.Parse("#43BFB5"),
                    BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="TimeFormat"/> bindable property.
        /// </summary>
        public static BindableProperty TimeFormatProperty =
                BindableProperty.Create(
                    nameof(TimeFormat),
                    typeof(string),
                    typeof(CustomTimePicker),
                    "hh:mm",
                    BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="BorderColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(
                nameof(BorderColor),
                typeof(Color),
                typeof(CustomTimePicker),
                Color.Parse("#00000000"),
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="BorderWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(
                nameof(BorderWidth),
                typeof(int),
                typeof(CustomTimePicker),
                0,
                BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets the CornerRadius.
        /// </summary>
        /// <value>The CornerRadius.</value>
        public float CornerRadius
        {
            // The unboxing cast requires the stored value to be exactly a float; the property is
            // declared with typeof(float) and a default of 0.0f so the cast holds before any value
            // is set.
            get { return (float)GetValue(CornerRadiusProperty); }
            set
            {
                // Exact float comparison; any numeric difference, however small, counts as a
                // change.
                if (CornerRadius == value)
                {
                    return;
                }

                // The property is declared TwoWay, so a bound source receives values assigned
                // here.
                SetValue(CornerRadiusProperty, value);
                OnPropertyChanged(nameof(CornerRadius));
            }
        }

        /// <summary>
        /// Gets or sets the HorizontalTextAlignment.
        /// </summary>
        /// <value>The HorizontalTextAlignment.</value>
        public TextAlignment HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set
            {
                // Enum values compare by their underlying number; Start is the default until
                // another value is assigned.
                if (HorizontalTextAlignment == value)
                {
                    return;
                }

                SetValue(HorizontalTextAlignmentProperty, value);
                OnPropertyChanged(nameof(HorizontalTextAlignment));
            }
        }

        /// <summary>
        /// Gets or sets the placeholder.
        /// </summary>
        /// <value>The placeholder.</value>
        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set
            {
                // Ordinal comparison is case-sensitive and culture-independent, so "am" and "AM"
                // count as different placeholders. Two nulls compare equal and return early; null
                // and the empty default do not, so assigning null still stores and notifies.
                if (string.Equals(Placeholder, value, StringComparison.Ordinal))
                {
                    return;
                }

                // Only strings that differ ordinally reach this point, so repeated identical
                // assignments from a binding cause no further notifications.
                SetValue(PlaceholderProperty, value);
                OnPropertyChanged(nameof(Placeholder));
            }
        }
        /// <summary>
        /// Gets or sets the Placeholder Color.
        /// </summary>
        /// <value>
        /// The Placeholder Color.
        /// </value>
        public Color PlaceholderColor
        {
            get
            {
                // The unboxing cast requires the stored value to be a Color; the property is
                // declared with typeof(Color) and a parsed default, so the cast holds before any
                // value is set.
                return (Color)GetValue(PlaceholderColorProperty);
            }
            set
            {
                // Null-tolerant comparison, so clearing an already null colour returns without
                // notifying.
                if (object.Equals(PlaceholderColor, value))
                {
                    return;
                }

                SetValue(PlaceholderColorProperty, value);
                OnPropertyChanged(nameof(PlaceholderColor));
            }
        }

        /// <summary>
        /// Gets or sets the Time Format.
        /// </summary>
        /// <value>The Time Format.</value>
        public string TimeFormat
        {
            get { return (string)GetValue(TimeFormatProperty); }
            set
            {
                // Ordinal and case-sensitive: "hh:mm" and "HH:mm" count as different formats and
                // the second assignment is stored.
                if (string.Equals(TimeFormat, value, StringComparison.Ordinal))
                {
                    return;
                }

                // The default format applies until this runs with a value that differs ordinally
                // from the stored one.
                SetValue(TimeFormatProperty, value);
                OnPropertyChanged(nameof(TimeFormat));
            }
        }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>The color of the border.</value>
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set
            {
                // Null on either side is handled by object.Equals, so an unset or cleared border
                // colour compares without throwing.
                if (object.Equals(BorderColor, value))
                {
                    return;
                }

                SetValue(BorderColorProperty, value);
                OnPropertyChanged(nameof(BorderColor));
            }
        }

        /// <summary>
        /// Gets or sets the width of the border.
        /// </summary>
        /// <value>The width of the border.</value>
        public int BorderWidth
        {
            get { return (int)GetValue(BorderWidthProperty); }
            set
            {
                // Integer comparison; assigning the current width, including the zero default,
                // stores nothing and raises no notification.
                if (BorderWidth == value)
                {
                    return;
                }

                // The property is declared TwoWay, so a bound source receives widths assigned
                // here.
                SetValue(BorderWidthProperty, value);
                OnPropertyChanged(nameof(BorderWidth));
            }
        }
    }
}
