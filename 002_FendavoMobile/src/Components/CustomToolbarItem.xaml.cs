/*
 * Defines a toolbar item layout whose text, icons, badge count and command are bindable
 * properties, along with read-only flags derived from them. Each CLR setter skips equal values,
 * stores the new value through SetValue and raises change notifications for the derived flags. The
 * OnPropertyChanged override raises those flags again whenever a base property name comes through,
 * so values set by bindings, which bypass the CLR setters, still refresh them. A second class
 * picks one of three tile templates from a number returned by a cache storage helper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using System.Windows.Input;

namespace Fendavo.Mobile.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomToolbarItem : StackLayout, INotifyPropertyChanged
	{
		#region Properties

		public static BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string),
			typeof(CustomToolbarItem), defaultValue: string.Empty);
		public string Text
		{
			get => (string)GetValue(TextProperty);
			set
			{
				// Ordinal comparison means a change in letter case alone counts as a new value and
				// is stored.
				if (string.Equals(Text, value, StringComparison.Ordinal)) return;
				SetValue(TextProperty, value);
				OnPropertyChanged(nameof(HasText));
				OnPropertyChanged(nameof(Text));
			}
		}

		public static BindableProperty CircleIconProperty = BindableProperty.Create(nameof(CircleIcon), typeof(ImageSource),
			typeof(CustomToolbarItem), defaultValue: default(ImageSource));
		public ImageSource CircleIcon
		{
			get => (ImageSource)GetValue(CircleIconProperty);
			set
			{
				if (Equals(CircleIcon, value)) return;
				SetValue(CircleIconProperty, value);
				OnPropertyChanged(nameof(HasIcon));
				OnPropertyChanged(nameof(CircleIcon));
			}
		}

		public static BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(ImageSource),
            typeof(CustomToolbarItem), defaultValue: default(ImageSource));
		public ImageSource Icon
		{
			get => (ImageSource)GetValue(IconProperty);
			set
			{
				if (Equals(Icon, value)) return;
				SetValue(IconProperty, value);
				OnPropertyChanged(nameof(HasIcon));
				OnPropertyChanged(nameof(Icon));
			}
		}

        public static BindableProperty BadgeNumberProperty = BindableProperty.Create(nameof(BadgeNumber), typeof(int?),
            typeof(CustomToolbarItem), defaultValue: default(int?));
        public int? BadgeNumber
        {
            get => (int?)GetValue(BadgeNumberProperty);
            set
            {
                // The static Equals treats two nulls as equal, so clearing a badge that is already
                // empty raises no notifications.
                if (Equals(BadgeNumber, value)) return;
                SetValue(BadgeNumberProperty, value);
                OnPropertyChanged(nameof(HasBadgeNumber));
                OnPropertyChanged(nameof(BadgeNumberStr));
                OnPropertyChanged(nameof(BadgeNumber));
            }
        }

        public static BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), 
            typeof(CustomToolbarItem), defaultValue: default(ICommand));
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value)) return;
                SetValue(CommandProperty, value);
                OnPropertyChanged(nameof(Command));
            }
        }


        /// <summary>
        /// An empty string, which is the default, counts the same as null, so this stays false
        /// until non-empty text is set.
        /// </summary>
        public bool HasText => !string.IsNullOrEmpty(Text);

        /// <summary>
        /// Either icon source alone is enough to make this true.
        /// </summary>
        public bool HasIcon => Icon != null || CircleIcon != null;

        public bool HasBadgeNumber => BadgeNumber != null;

        /// <summary>
        /// Null when there is no badge, otherwise the number's default string form; for example, 5
        /// becomes "5".
        /// </summary>
        public string BadgeNumberStr => BadgeNumber?.ToString();

        /// <summary>
        /// A plain field-backed property rather than a bindable one, so only this setter notifies,
        /// and only when the value actually changes.
        /// </summary>
        public bool IsconverstionPage { get => isConversationPage; set {if (isConversationPage == value) return;isConversationPage = value;OnPropertyChanged(nameof(IsconverstionPage));} }

        #endregion
        private bool isConversationPage;
        public CustomToolbarItem()
		{
			InitializeComponent();
        }
        /// <summary>
        /// Every property change passes through here, including changes raised by SetValue when a
        /// binding updates a value. The derived names match neither test, so the nested calls raise
        /// each flag once and then stop instead of recursing further.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(CircleIcon) || propertyName == nameof(Icon) || propertyName == nameof(Text) || propertyName == nameof(Command))
            {
                OnPropertyChanged(nameof(HasText));
                OnPropertyChanged(nameof(HasIcon));
            }
            else if (propertyName == nameof(BadgeNumber))
            {
                OnPropertyChanged(nameof(HasBadgeNumber));
                OnPropertyChanged(nameof(BadgeNumberStr));
            }
        }
    }
    class DentalTilesDataTemplateSelectorcs : DataTemplateSelector
    {
        public DentalTilesDataTemplateSelectorcs()
        {
        }
        public DataTemplate DentalGridTilesTemplate { get; set; }
        public DataTemplate DentalListTilesTemplate { get; set; }
        public DataTemplate DentalLargeTilesTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The item and container are never inspected, so every item gets the same template for
            // whatever value is currently cached.
            var type = Helper.CacheStorageHelper.VSListType();
            
            switch(type)  
            {  
                case 1:  
                    return DentalGridTilesTemplate;
                case 2:  
                    return DentalListTilesTemplate;
                case 3:  
                    return DentalLargeTilesTemplate; 
                // Any value other than 1, 2 or 3 falls back to the grid template, the same result
                // as case 1.
                default:  
                    return DentalGridTilesTemplate;  
            }
        }
    }
}
