// Stands in for Syncfusion.Maui.Core.SfBadgeView and BadgeSettings: the content with a badge text over it.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core;

public enum BadgeAnimation { Scale, None }

public enum BadgePosition { TopRight, TopLeft, BottomLeft, BottomRight, Left, Top, Right, Bottom }

public enum BadgeType { Dark, Error, Info, Light, None, Primary, Secondary, Success, Warning }

public partial class SfBadgeView : ContentView
{
    public static readonly BindableProperty BadgeTextProperty = BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(SfBadgeView));
    public static readonly BindableProperty BadgeSettingsProperty = BindableProperty.Create(nameof(BadgeSettings), typeof(BadgeSettings), typeof(SfBadgeView),
        propertyChanged: (b, o, n) => { if (n is BadgeSettings s) SetInheritedBindingContext(s, b.BindingContext); });

    public SfBadgeView()
    {
        // The content, and the badge text over it while there is one.
        ControlTemplate = new ControlTemplate(() =>
        {
            var badge = new Label();
            badge.SetBinding(Label.TextProperty, new Binding(nameof(BadgeText), source: this));
            badge.SetBinding(IsVisibleProperty, new Binding(nameof(BadgeText), source: this, converter: new HasTextConverter()));
            badge.SetBinding(BackgroundProperty, new Binding("BadgeSettings.Background", source: this));
            badge.SetBinding(Label.FontSizeProperty, new Binding("BadgeSettings.FontSize", source: this));
            badge.SetBinding(Label.FontAttributesProperty, new Binding("BadgeSettings.FontAttributes", source: this));
            badge.SetBinding(Label.PaddingProperty, new Binding("BadgeSettings.TextPadding", source: this));
            return new Grid { Children = { new ContentPresenter(), badge } };
        });
    }

    public string BadgeText { get => (string)GetValue(BadgeTextProperty); set => SetValue(BadgeTextProperty, value); }
    public BadgeSettings BadgeSettings { get => (BadgeSettings)GetValue(BadgeSettingsProperty); set => SetValue(BadgeSettingsProperty, value); }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (BadgeSettings != null)
            SetInheritedBindingContext(BadgeSettings, BindingContext);
    }

    sealed class HasTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => !string.IsNullOrEmpty(value as string);
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
    }
}

public partial class BadgeSettings : BindableObject
{
    public static readonly BindableProperty BackgroundProperty = BindableProperty.Create(nameof(Background), typeof(Brush), typeof(BadgeSettings));
    /// <summary>
    /// Animation, Position, Type, CornerRadius and Offset are only stored in this stub. The badge
    /// text always sits over the content, unanimated, with no colour from Type and no placement.
    /// The Syncfusion badge view applies each of these.
    /// </summary>
    public static readonly BindableProperty AnimationProperty = BindableProperty.Create(nameof(Animation), typeof(BadgeAnimation), typeof(BadgeSettings), BadgeAnimation.Scale);
    public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(BadgePosition), typeof(BadgeSettings), BadgePosition.TopRight);
    public static readonly BindableProperty TypeProperty = BindableProperty.Create(nameof(Type), typeof(BadgeType), typeof(BadgeSettings), BadgeType.Primary);
    public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(BadgeSettings), default(CornerRadius));
    public static readonly BindableProperty TextPaddingProperty = BindableProperty.Create(nameof(TextPadding), typeof(Thickness), typeof(BadgeSettings), default(Thickness));
    public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(Point), typeof(BadgeSettings), default(Point));
    public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(BadgeSettings), FontAttributes.None);
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BadgeSettings), 12d);

    public Brush Background { get => (Brush)GetValue(BackgroundProperty); set => SetValue(BackgroundProperty, value); }
    public BadgeAnimation Animation { get => (BadgeAnimation)GetValue(AnimationProperty); set => SetValue(AnimationProperty, value); }
    public BadgePosition Position { get => (BadgePosition)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }
    public BadgeType Type { get => (BadgeType)GetValue(TypeProperty); set => SetValue(TypeProperty, value); }
    public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    public Thickness TextPadding { get => (Thickness)GetValue(TextPaddingProperty); set => SetValue(TextPaddingProperty, value); }
    public Point Offset { get => (Point)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
    public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
}
