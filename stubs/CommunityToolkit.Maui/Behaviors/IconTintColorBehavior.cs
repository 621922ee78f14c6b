// Stands in for CommunityToolkit.Maui: IconTintColorBehavior, the colour an image's icon is tinted with.
namespace CommunityToolkit.Maui.Behaviors
{
    /// <summary>Holds the tint colour; the tint itself is drawn by a platform, which this build has none of.</summary>
    public class IconTintColorBehavior : Behavior<View>
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(IconTintColorBehavior));

        public Color TintColor { get => (Color)GetValue(TintColorProperty); set => SetValue(TintColorProperty, value); }
    }
}
