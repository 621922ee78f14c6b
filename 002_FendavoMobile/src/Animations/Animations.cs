/*
 * Provides one shared object whose methods animate MAUI views and compatibility layouts. The
 * Dynamic overloads tint the element, hide and shrink it, then grow it back while fading it in,
 * and finally replace the tint. The DynamicTranslation overloads move TranslationY or TranslationX
 * from a start value to an end value through a parent Animation committed on the element. The
 * overloads taking an Opacity play the same shrink-and-fade entrance first and start the slide
 * only after it ends. Each View method has a Layout twin with the same steps, and the two
 * Task-returning methods scale views to full size so callers can await them.
 */
using System.Threading.Tasks;
using Microsoft.Maui.Controls.Compatibility;

namespace Fendavo.Mobile.Animations
{
    public class Animations
    {
        /// <summary>
        /// Backing field for Fendavo; it stays null until the property is first read.
        /// </summary>
        private static Animations animations;
        public static Animations Fendavo
        {
            get
            {
                // Creates the instance on the first read and returns that same object on every
                // later read.
                return animations == null ? animations = new Animations() : animations;
            }

        }

        /// <summary>
        /// Because this is async void, the caller gets control back at the first await and cannot
        /// wait for the end or catch its exceptions. Color.FromHex parses Hexcolor before any
        /// animation starts.
        /// </summary>
        public async void Dynamic(Microsoft.Maui.Controls.View view, string Hexcolor)
        {
            view.BackgroundColor = Microsoft.Maui.Graphics.Color.FromHex(Hexcolor);
            // Opacity 0 keeps the shrink below out of sight; the later fade is what makes the view
            // visible again.
            view.Opacity = 0;
            // The view shrinks to scale 0, then grows back to full size while it fades in.
            await view.ScaleTo(0, 250);
            await Task.WhenAll(view.FadeTo(1, 150, Microsoft.Maui.Easing.SinIn), view.ScaleTo(1, 250));
            // Runs only after both the fade and the growth finish, replacing the starting tint
            // with a fixed colour.
            view.BackgroundColor = Microsoft.Maui.Graphics.Color.FromHex("#FFFF");
        }
        /// <summary>
        /// Same steps as the View overload, applied to a compatibility Layout.
        /// </summary>
        public async void Dynamic(Microsoft.Maui.Controls.Compatibility.Layout<Microsoft.Maui.Controls.View> LayoutView, string Hexcolor)
        {
            LayoutView.BackgroundColor = Microsoft.Maui.Graphics.Color.FromHex(Hexcolor);
            LayoutView.Opacity = 0;
            await LayoutView.ScaleTo(0, 250);
            await Task.WhenAll(LayoutView.FadeTo(1, 150, Microsoft.Maui.Easing.SinIn), LayoutView.ScaleTo(1, 250));
            LayoutView.BackgroundColor = Microsoft.Maui.Graphics.Color.FromHex("#FFFF");
        }
        public void DynamicTranslationY(Microsoft.Maui.Controls.View view,int startPoint,int endPoint,Microsoft.Maui.Easing easing,uint length = 2000)
        {
            Microsoft.Maui.Controls.Animation Animation = new();
            // The child animation maps progress onto TranslationY from startPoint to endPoint
            // through easing. With startPoint 100, endPoint 0 and the default 2000 ms, the view
            // slides up to its resting place over about 125 ticks of 16 ms.
            Microsoft.Maui.Controls.Animation translate = new(d => view.TranslationY = d, startPoint, endPoint, easing);
            // Add(0, 1, ...) makes the child span the parent's whole run, so the slide lasts
            // exactly length.
            Animation.Add(0, 1, translate);
            // No repeat callback is passed, so the animation plays once. The owner and the name
            // key it, so committing another Loop animation on the same element replaces the
            // running one, whether it moves X or Y.
            Animation.Commit(view, "Loop", 16, length);

        }
        public void DynamicTranslationY(Microsoft.Maui.Controls.Compatibility.Layout<Microsoft.Maui.Controls.View> LayoutView, int startPoint, int endPoint, Microsoft.Maui.Easing easing, uint length = 2000)
        {
            Microsoft.Maui.Controls.Animation Animation = new();
            Microsoft.Maui.Controls.Animation translate = new(d => LayoutView.TranslationY = d, startPoint, endPoint, easing);
            Animation.Add(0, 1, translate);
            Animation.Commit(LayoutView, "Loop", 16, length);

        }
        /// <summary>
        /// This overload runs in order: set the opacity, shrink the view to scale 0 over 250 ms,
        /// fade it to full opacity over 150 ms while it grows back to scale 1 over 250 ms, then
        /// start the slide. The slide begins only after the fade and the growth finish.
        /// </summary>
        public async void DynamicTranslationY(Microsoft.Maui.Controls.View view, int startPoint, int endPoint, Microsoft.Maui.Easing easing, uint length = 2000 ,int Opacity =0)
        {
            // Opacity is an int, so only whole values such as 0 or 1 fit. With the default 0 the
            // view starts hidden and the fade raises it to 1.
            view.Opacity = Opacity;
            await view.ScaleTo(0, 250);
            await Task.WhenAll(view.FadeTo(1, 150, Microsoft.Maui.Easing.SinIn), view.ScaleTo(1, 250));


            Microsoft.Maui.Controls.Animation Animation = new();
            Microsoft.Maui.Controls.Animation translate = new(d => view.TranslationY = d, startPoint, endPoint, easing);
            Animation.Add(0, 1, translate);
            Animation.Commit(view, "Loop", 16, length);

        }
        public async void DynamicTranslationY(Microsoft.Maui.Controls.Compatibility.Layout<Microsoft.Maui.Controls.View> LayoutView, int startPoint, int endPoint, Microsoft.Maui.Easing easing, uint length = 2000 , int Opacity = 0)
        {
            // Layout twin of the overload above, in the same order: opacity, shrink, fade and
            // grow, then slide.
            LayoutView.Opacity = Opacity;
            await LayoutView.ScaleTo(0, 250);
            await Task.WhenAll(LayoutView.FadeTo(1, 150, Microsoft.Maui.Easing.SinIn), LayoutView.ScaleTo(1, 250));

            Microsoft.Maui.Controls.Animation Animation = new();
            Microsoft.Maui.Controls.Animation translate = new(d => LayoutView.TranslationY = d, startPoint, endPoint, easing);
            Animation.Add(0, 1, translate);
            Animation.Commit(LayoutView, "Loop", 16, length);
        }
        public void DynamicTranslationX(Microsoft.Maui.Controls.View view, int startPoint, int endPoint, Microsoft.Maui.Easing easing, uint length = 2000)
        {
            Microsoft.Maui.Controls.Animation Animation = new();
            // Same pattern as DynamicTranslationY but writes TranslationX, moving the element
            // sideways.
            Microsoft.Maui.Controls.Animation translate = new(d => view.TranslationX = d, startPoint, endPoint, easing);
            Animation.Add(0, 1, translate);
            Animation.Commit(view, "Loop", 16, length);

        }
        public void DynamicTranslationX(Microsoft.Maui.Controls.Compatibility.Layout<Microsoft.Maui.Controls.View> LayoutView, int startPoint, int endPoint, Microsoft.Maui.Easing easing, uint length = 2000)
        {
            Microsoft.Maui.Controls.Animation Animation = new();
            Microsoft.Maui.Controls.Animation translate = new(d => LayoutView.TranslationX = d, startPoint, endPoint, easing);
            Animation.Add(0, 1, translate);
            Animation.Commit(LayoutView, "Loop", 16, length);

        }
        public async void DynamicTranslationX(Microsoft.Maui.Controls.View view, int startPoint, int endPoint, Microsoft.Maui.Easing easing, uint length = 2000 , int Opacity = 0)
        {
            // The entrance must finish before the horizontal slide is committed, because the
            // awaits come before the commit.
            view.Opacity = Opacity;
            await view.ScaleTo(0, 250);
            await Task.WhenAll(view.FadeTo(1, 150, Microsoft.Maui.Easing.SinIn), view.ScaleTo(1, 250));

            Microsoft.Maui.Controls.Animation Animation = new();
            Microsoft.Maui.Controls.Animation translate = new(d => view.TranslationX = d, startPoint, endPoint, easing);
            Animation.Add(0, 1, translate);
            Animation.Commit(view, "Loop", 16, length);

        }
        public async void DynamicTranslationX(Microsoft.Maui.Controls.Compatibility.Layout<Microsoft.Maui.Controls.View> LayoutView, int startPoint, int endPoint, Microsoft.Maui.Easing easing, uint length = 2000 , int Opacity = 0)
        {
            // Layout twin of the View overload above, with the same order of steps.
            LayoutView.Opacity = Opacity;
            await LayoutView.ScaleTo(0, 250);
            await Task.WhenAll(LayoutView.FadeTo(1, 150, Microsoft.Maui.Easing.SinIn), LayoutView.ScaleTo(1, 250));

            Microsoft.Maui.Controls.Animation Animation = new();
            Microsoft.Maui.Controls.Animation translate = new(d => LayoutView.TranslationX = d, startPoint, endPoint, easing);
            Animation.Add(0, 1, translate);
            Animation.Commit(LayoutView, "Loop", 16, length);

        }

        public async Task DynamicShortcutsView(Microsoft.Maui.Controls.View contanierView, Microsoft.Maui.Controls.View editFabView, Microsoft.Maui.Controls.View closeFabView)
        {
            // The returned Task completes when all three scale animations finish. A 10 ms length
            // makes the views jump to full size almost at once, undoing any earlier scale such as
            // 0.
            await Task.WhenAll(
                        contanierView.ScaleTo(1, 10, Microsoft.Maui.Easing.Linear),
                        editFabView.ScaleTo(1, 10, Microsoft.Maui.Easing.Linear),
                        closeFabView.ScaleTo(1, 10, Microsoft.Maui.Easing.Linear)
                   );
        }

        public async Task DynamicFloatinActionButton(Microsoft.Maui.Controls.View FAB)
        {
            // SpringOut easing makes the button overshoot and settle as it reaches scale 1 over
            // 300 ms. WhenAll around a single task completes together with that task.
            await Task.WhenAll(FAB.ScaleTo(1, 300, Microsoft.Maui.Easing.SpringOut));
            
        }
    }
}
