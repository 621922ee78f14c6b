/*
 * Extends the MAUI Frame with three bindable properties that XAML can set or bind: a Corner value
 * plus start and end colours. Each is registered as a static BindableProperty with two-way binding
 * and wrapped by a property that writes through SetValue only when the value changes.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Fendavo.Mobile.Components
{
    public class CustomFrame : Microsoft.Maui.Controls.Frame
    {
        #region Corner
        public Corner Corner
        {
            get { return (Corner)GetValue(CornerProperty); }
            set
            {
                // Corner is compared with ==, so assigning the value it already holds returns
                // before SetValue and raises no notification.
                if (Corner == value) return;
                SetValue(CornerProperty, value);
                OnPropertyChanged(nameof(Corner));
            }
        }

        public static readonly BindableProperty CornerProperty =
            BindableProperty.Create(nameof(Corner), typeof(Corner), typeof(CustomFrame), Corner.TopLeft, BindingMode.TwoWay);
        #endregion Corner

        #region StartColor
        public Color StartColor
        {
            get
            {
                return (Color)GetValue(StartColorProperty);
            }
            set
            {
                // The static Equals is used so that a null stored or assigned colour does not
                // throw during the comparison.
                if (Equals(StartColor, value)) return;
                SetValue(StartColorProperty, value);
                OnPropertyChanged(nameof(StartColor));
            }
        }

        /// <summary>
        /// Both colours default to Transparent until one is set.
        /// </summary>
        public static BindableProperty StartColorProperty =
            BindableProperty.Create(nameof(StartColor), typeof(Color), typeof(CustomFrame), Colors.Transparent, BindingMode.TwoWay);
        #endregion StartColor

        #region EndColor
        public Color EndColor
        {
            get
            {
                return (Color)GetValue(EndColorProperty);
            }
            set
            {
                if (Equals(EndColor, value)) return;
                SetValue(EndColorProperty, value);
                OnPropertyChanged(nameof(EndColor));
            }
        }

        public static BindableProperty EndColorProperty =
            BindableProperty.Create(nameof(EndColor), typeof(Color), typeof(CustomFrame), Colors.Transparent, BindingMode.TwoWay);
        #endregion EndColor
    }
}
