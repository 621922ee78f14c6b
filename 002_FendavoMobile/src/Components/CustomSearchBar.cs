using System;

namespace Fendavo.Mobile.Components
{
    /// <summary>
    /// Custom SearchBar
    /// </summary>
    public class CustomSearchBar : SearchBar
    {
        /// <summary>
        /// Identifies the <see cref="CornerRadius"/> bindable property.
        /// </summary>
        public static BindableProperty CornerRadiusProperty =
                BindableProperty.Create(
                    nameof(CornerRadius),
                    typeof(float),
                    typeof(CustomSearchBar),
                    0.0f,
                    BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="BorderColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(
                nameof(BorderColor),
                typeof(Color),
                typeof(CustomSearchBar),
                Color.Parse("#00000000"),
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="BorderWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(
                nameof(BorderWidth),
                typeof(int),
                typeof(CustomSearchBar),
                0,
                BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="LineColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LineColorProperty =
            BindableProperty.Create(
                nameof(LineColor),
                typeof(Color),
                typeof(CustomEntry),
                Color.Parse("#FFFF"),
                BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets the CornerRadius.
        /// </summary>
        /// <value>The CornerRadius.</value>
        public float CornerRadius
        {
            get { return (float)GetValue(CornerRadiusProperty); }
            set
            {
                // Float comparison is exact, so a value differing only by rounding still counts as
                // a change and is written.
                if (CornerRadius == value)
                {
                    return;
                }

                // Reached only when the value differs from the stored one, so equal assignments
                // store nothing and raise no notification.
                SetValue(CornerRadiusProperty, value);
                // Raised after SetValue so listeners read the new value when they handle the
                // notification.
                OnPropertyChanged(nameof(CornerRadius));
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
                // object.Equals accepts null on either side, so assigning null when null is
                // already stored returns here without reading members of a null Color.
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
            // The unboxing cast requires the stored value to be exactly an int; the property is
            // declared with typeof(int), so a boxed value of another numeric type fails here.
            get { return (int)GetValue(BorderWidthProperty); }
            set
            {
                // Integer comparison; zero, the default, is compared like any other width.
                if (BorderWidth == value)
                {
                    return;
                }

                SetValue(BorderWidthProperty, value);
                OnPropertyChanged(nameof(BorderWidth));
            }
        }

        /// <summary>
        /// Gets or sets the line color
        /// </summary>
        /// <value>
        /// The LineColor.
        /// </value>
        public Color LineColor
        {
            get { return (Color)GetValue(LineColorProperty); }
            set
            {
                // Same null-tolerant check as BorderColor, so a null line colour can be assigned
                // and compared without throwing.
                if (object.Equals(LineColor, value))
                {
                    return;
                }

                // Stored through the bindable property so a two-way binding receives the new
                // colour as well as this setter's notification.
                SetValue(LineColorProperty, value);
                OnPropertyChanged(nameof(LineColor));
            }
        }
    }
}
