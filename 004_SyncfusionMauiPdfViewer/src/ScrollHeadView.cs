/*
 * Draws a small rounded tab that shows bound page text and works as a draggable vertical scroll
 * thumb for an attached SfInteractiveScrollViewExt. A drag turns the finger's vertical offset from
 * the press point into a scroll proportion and writes it to the scroll view. TranslateYTo maps a
 * proportion back to the tab's position in its parent. Showing the tab hides the scroll view's own
 * vertical bar and hiding it restores that bar, so the swap only happens once AttachedScrollView
 * is set.
 */
using Syncfusion.Maui.Core.Internals;
using Microsoft.Maui.Controls.Shapes;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

#pragma warning disable 618

namespace Syncfusion.Maui.PdfViewer
{
    internal class ScrollHeadView : Border, ITouchListener
    {
        #region Constructor

        internal ScrollHeadView()
        {
            InitializeComponent();
            this.AddTouchListener(this);
            // AttachedScrollView is still null here, so this only makes the tab invisible.
            this.CanShow(false);
        }

        #endregion

        #region Field

        Label? m_contentLabel;
        /// <summary>
        /// Recorded at press; each move is measured from this point, not from the previous move.
        /// </summary>
        Point m_startScrollHeadTouchPoint = Point.Zero;

        #endregion

        #region Internal Property

        internal SfInteractiveScrollViewExt? AttachedScrollView { get; set; }

        #endregion

        #region Initializing components

        private void InitializeComponent()
        {
            this.Stroke = Color.FromRgba(0, 0, 0, 0.24);
            this.Padding = new Thickness(0);
            this.StrokeShape = new RoundRectangle()
            {
                CornerRadius = new CornerRadius(20, 0, 20, 0)
            };

#pragma warning disable CS0618
            m_contentLabel = new Label()
            {
                BackgroundColor = Color.FromArgb("#F3EDF7"),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.FromRgba(0, 0, 0, 0.87),
            };
#pragma warning restore CS0618

            Content = m_contentLabel;

            this.PropertyChanged += OnPropertyChanged;
            this.HeightRequest = 36;
            this.WidthRequest = 48;
            this.HorizontalOptions = LayoutOptions.End;
            this.VerticalOptions = LayoutOptions.Start;
        }

        #endregion

        #region Event handler

        private void OnPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // LTR rounds the top-left and bottom-left corners, the side facing the content when
            // the tab sits at End; RTL mirrors this to the right corners. Other FlowDirection
            // values keep the current shape.
            if (e.PropertyName == nameof(this.FlowDirection))
            {
                if (this.FlowDirection == FlowDirection.LeftToRight)
                {
                    this.StrokeShape = new RoundRectangle()
                    {
                        CornerRadius = new CornerRadius(20, 0, 20, 0)
                    };
                }
                else if (this.FlowDirection == FlowDirection.RightToLeft)
                {
                    this.StrokeShape = new RoundRectangle()
                    {
                        CornerRadius = new CornerRadius(0, 20, 0, 20)
                    };
                }
            }
        }

        #endregion

        #region Internal methods

        internal double GetYProportion(double translationY)
        {
            if (this.Parent is View parent && AttachedScrollView != null && AttachedScrollView.ExtentSize.HasValue)
            {
                // The track is parent height minus tab height. Example: parent 500 and tab 36 give
                // 464, so translationY 232 gives 0.5; an extent of 2000 over a view 800 high caps
                // the result at (2000 - 800) / 2000 = 0.6. Only the upper bound is capped.
                var proportion = translationY / (parent.Bounds.Height - this.Bounds.Height);
                var maxVerticalScrollRatio = (AttachedScrollView.ExtentSize.Value.Height - AttachedScrollView.Height) / AttachedScrollView.ExtentSize.Value.Height;
                proportion = proportion > maxVerticalScrollRatio ? maxVerticalScrollRatio : proportion;
                return proportion;
            }
            return 0;
        }

        internal void CanShow(bool value)
        {
            if (value)
                Show();
            else
                Hide();
        }

        private void Show()
        {
            this.IsVisible = true;
            if (AttachedScrollView != null)
                AttachedScrollView.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
        }

        private void Hide()
        {
            this.IsVisible = false;
            if (AttachedScrollView != null)
                AttachedScrollView.VerticalScrollBarVisibility = ScrollBarVisibility.Default;
        }

        internal void TranslateYTo(double yProportion)
        {
            if (this.Parent is View parent)
            {
                // Inverse of GetYProportion: proportion 0.25 on a 464 track gives 116, and the
                // result is held within 0..464 so the tab stays inside its parent.
                var ty = Math.Clamp((parent.Bounds.Height - this.Bounds.Height) * yProportion, 0, parent.Bounds.Height - this.Bounds.Height);
                this.TranslationY = ty;
            }
        }

        internal void BindTextContent(string propertyName, object bindingContext)
        {
            Binding binding = new Binding(propertyName, BindingMode.Default, null, null, null, bindingContext);
            if(m_contentLabel != null)
            {
                m_contentLabel.SetBinding(Label.TextProperty, binding);
                m_contentLabel.PropertyChanged += M_contentLabel_PropertyChanged;
            }
        }

        private void M_contentLabel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Text")
            {
                // Screen readers get "Page " followed by the bound text each time the binding
                // changes it.
                m_contentLabel?.SetAccessibility("Page " + m_contentLabel.Text, "");
            }
        }

        #endregion

        #region ITouchListener

        public void OnTouch(PointerEventArgs e)
        {
            HandleScroll(e);
        }

        private void HandleScroll(PointerEventArgs e)
        {
            if (AttachedScrollView == null)
                return;

            switch (e.Action)
            {
                case PointerActions.Pressed:
                    m_startScrollHeadTouchPoint = e.TouchPoint;
                    break;
                case PointerActions.Moved:
                    var translationY = e.TouchPoint.Y - m_startScrollHeadTouchPoint.Y;
                    // Moves of one unit or less are ignored. Larger ones add the offset to the
                    // tab's current TranslationY and push the resulting proportion to the scroll
                    // view; the tab itself is not moved here.
                    if (Math.Abs(translationY) > 1)
                        AttachedScrollView.ScrollYProportion = GetYProportion(this.TranslationY + translationY);
                    break;
            }
        }

        #endregion
    }
}
