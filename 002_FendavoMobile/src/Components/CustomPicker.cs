/*
 * Extends the framework Picker with bindable styling values: corner radius, border color and
 * width, title color, and text alignment. Each value lives in a static BindableProperty registered
 * with two-way binding, and its CLR property wraps GetValue and SetValue. Every setter returns
 * early when the new value equals the current one, so an unchanged assignment raises no change
 * notification.
 */
namespace Fendavo.Mobile.Components
{
    public class CustomPicker : Picker
    {
        /// <summary>
        /// Defaults to 0, so corners stay square until a radius is set. Two-way mode lets a change
        /// made on the control flow back to a bound source.
        /// </summary>
        public static BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(float), typeof(CustomPicker), default(float), BindingMode.TwoWay);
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

        /// <summary>
        /// Transparent by default, which keeps the border invisible even when BorderWidth is above
        /// zero.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CustomPicker), Colors.Transparent, BindingMode.TwoWay);
        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set
            {
                // Static Equals compares the two colors by value and tolerates a null on either
                // side without throwing.
                if (Equals(BorderColor, value))
                    return;

                SetValue(BorderColorProperty, value);
                OnPropertyChanged(nameof(BorderColor));
            }
        }

        /// <summary>
        /// Whole-number width that defaults to 0.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(int), typeof(CustomPicker), default(int), BindingMode.TwoWay);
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
        /// Defaults to a fixed RGB color rather than the platform's own title color.
        /// </summary>
        public static BindableProperty PickerTitleColorProperty = BindableProperty.Create(nameof(PickerTitleColor), typeof(Color), typeof(CustomPicker), Color.FromRgb(86, 85, 84), BindingMode.TwoWay);
        public Color PickerTitleColor
        {
            get => (Color)GetValue(PickerTitleColorProperty);
            set
            {
                if (Equals(PickerTitleColor, value))
                    return;

                SetValue(PickerTitleColorProperty, value);
                OnPropertyChanged(nameof(PickerTitleColor));
            }
        }

        /// <summary>
        /// default(TextAlignment) is Start, so text begins at the leading edge unless this is set.
        /// </summary>
        public static BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(CustomDatePicker), default(TextAlignment), BindingMode.TwoWay);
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

        /// <summary>
        /// Also defaults to Start, which places text at the top unless changed.
        /// </summary>
        public static BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(CustomDatePicker), default(TextAlignment), BindingMode.TwoWay);
        public TextAlignment VerticalTextAlignment
        {
            get => (TextAlignment)GetValue(VerticalTextAlignmentProperty);
            set
            {
                if (VerticalTextAlignment == value)
                    return;

                SetValue(VerticalTextAlignmentProperty, value);
                OnPropertyChanged(nameof(VerticalTextAlignment));
            }
        }
    }
}
