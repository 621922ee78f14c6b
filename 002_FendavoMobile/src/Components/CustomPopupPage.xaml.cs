/*
 * Popup page built on Mopups' PopupPage that exposes a list of items, a template for them, a
 * button's command and text, and a command for tapped items, for its XAML to bind against. Each
 * setter returns early on an equal value, otherwise stores it and raises PropertyChanged.
 */
using CommunityToolkit.Maui.Behaviors;
using System.Collections;
using System.ComponentModel;
using System.Windows.Input;

namespace Fendavo.Mobile.Components
{
    public partial class CustomPopupPage : Mopups.Pages.PopupPage, INotifyPropertyChanged
    {
        public CustomPopupPage()
        {
            // Builds the controls declared in the XAML; the generated element fields stay null
            // until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to null, so the page starts with no items until a source is assigned.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IList), typeof(CustomPopupPage), null, BindingMode.TwoWay);
        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            // A binding writes through SetValue directly, so this early return and the extra
            // notification run only when code assigns the property.
            set
            {
                // Lists compare by reference here, so assigning the same list again after changing
                // its contents raises no notification.
                if (Equals(ItemsSource, value))
                {
                    return;
                }

                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Held in a plain field rather than a bindable property, so a value reaches it only
        /// through this setter.
        /// </summary>
        private DataTemplate _itemTemplate;

        public DataTemplate ItemTemplate
        {
            get => _itemTemplate;
            set
            {
                if (Equals(_itemTemplate, value))
                {
                    return;
                }

                _itemTemplate = value;
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ButtonCommandProperty = BindableProperty.Create("ButtonCommand", typeof(ICommand), typeof(CustomPopupPage), null, defaultBindingMode: BindingMode.TwoWay);

        public ICommand ButtonCommand
        {
            get => (ICommand)GetValue(ButtonCommandProperty);
            set
            {
                if (Equals(ButtonCommand, value))
                {
                    return;
                }

                SetValue(ButtonCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        public static BindableProperty ButtonTextProperty = BindableProperty.Create("ButtonText", typeof(string), typeof(CustomPopupPage), string.Empty, defaultBindingMode: BindingMode.TwoWay);
        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set
            {
                // Ordinal comparison: "Ok" and "OK" count as different, as do null and "".
                if (string.Equals(ButtonText, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(ButtonTextProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ItemTappedCommandProperty = BindableProperty.Create("ItemTappedCommand", typeof(ICommand), typeof(CustomPopupPage), null, defaultBindingMode: BindingMode.TwoWay);

        public ICommand ItemTappedCommand
        {
            get => (ICommand)GetValue(ItemTappedCommandProperty);
            set
            {
                if (Equals(ItemTappedCommand, value))
                {
                    return;
                }

                SetValue(ItemTappedCommandProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
