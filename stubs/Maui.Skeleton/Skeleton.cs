// Stand-in for Maui.Skeleton: a view shows the skeleton colour as its background while it is busy
// (its data still loading), and its own background again when it is not.
namespace Maui.Skeleton
{
    public static class Skeleton
    {
        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.CreateAttached("IsBusy", typeof(bool), typeof(Skeleton), false, propertyChanged: (view, _, _) => Apply((VisualElement)view));

        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.CreateAttached("BackgroundColor", typeof(Color), typeof(Skeleton), null, propertyChanged: (view, _, _) => Apply((VisualElement)view));

        private static readonly BindableProperty OwnBackgroundColorProperty =
            BindableProperty.CreateAttached("OwnBackgroundColor", typeof(Color), typeof(Skeleton), null);

        private static void Apply(VisualElement view)
        {
            var busy = (bool)view.GetValue(IsBusyProperty);
            var skeletonColor = (Color)view.GetValue(BackgroundColorProperty);
            if (busy && skeletonColor != null)
            {
                if (!view.IsSet(OwnBackgroundColorProperty))
                    view.SetValue(OwnBackgroundColorProperty, view.BackgroundColor);
                view.BackgroundColor = skeletonColor;
            }
            else if (!busy && view.IsSet(OwnBackgroundColorProperty))
            {
                view.BackgroundColor = (Color)view.GetValue(OwnBackgroundColorProperty);
                view.ClearValue(OwnBackgroundColorProperty);
            }
        }
    }
}
