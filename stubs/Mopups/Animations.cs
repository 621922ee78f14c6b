// Stands in for Mopups (Mopups.Animations, Mopups.Enums, Mopups.Interfaces.IPopupAnimation): the popup's
// open/close animation settings as the XAML sets them. Headless there is nothing to animate, so they are kept only.
using Mopups.Enums;
using Mopups.Interfaces;

namespace Mopups.Interfaces
{
    public interface IPopupAnimation
    {
    }
}

namespace Mopups.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}

namespace Mopups.Animations
{
    public class ScaleAnimation : IPopupAnimation
    {
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        public Easing EasingIn { get; set; } = Easing.Linear;
        public Easing EasingOut { get; set; } = Easing.Linear;
        public bool HasBackgroundAnimation { get; set; } = true;
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
    }
}
