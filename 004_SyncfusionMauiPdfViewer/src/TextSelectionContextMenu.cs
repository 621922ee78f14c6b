/*
 * Builds a rounded menu of tappable labels with an overflow panel beneath it. AddItems puts the
 * first DisplayItemsCount entries in the main row, then a separator and a toggle glyph, and sends
 * the rest to the hidden overflow panel. Each entry is a GestureLabel that shades itself on hover
 * and press, then raises PointerPressed. ItemClicked either toggles the overflow panel, when the
 * toggle glyph was pressed, or raises ItemTapped with the label's text. Clear removes the shade
 * from the last pressed label and hides the overflow panel.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

using Syncfusion.Maui.Core.Internals;

using Color = Microsoft.Maui.Graphics.Color;
using StackOrientation = Microsoft.Maui.Controls.StackOrientation;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a text selection context menu.
    /// </summary>
    internal class TextSelectionContextMenu : ContentView
    {
        /// <summary>
        /// The main row holds the visible items, the separator and the toggle; it is the content of
        /// contextMenuborder.
        /// </summary>
        private StackLayout stackLayout = new StackLayout();

        /// <summary>
        /// The overflow panel takes items past DisplayItemsCount and is shown or hidden through
        /// moreOptionsMenuBorder.
        /// </summary>
        private VerticalStackLayout moreOptionsMenu = new VerticalStackLayout();

        private double cornerRadius;

        private StackOrientation orientation = StackOrientation.Vertical;

        /// <summary>
        /// The last label pressed, kept so that Clear can reset its background.
        /// </summary>
        private GestureLabel selectedItem = null;

        private Border contextMenuborder = new Border { Stroke = Colors.Transparent, StrokeThickness = 1 };

        private Border moreOptionsMenuBorder = new Border { Stroke = Color.FromArgb("#26000000"), StrokeThickness = 1 };

        /// <summary>
        /// The number of items shown in the main row before overflow starts. The constructor lowers
        /// it to 3, and changing it later does not move items already added.
        /// </summary>
        internal int DisplayItemsCount = 5;

        /// <summary>
        /// Counts the real items added to both panels and is compared with DisplayItemsCount to
        /// decide where the next item goes.
        /// </summary>
        internal int ItemsCount;

        internal double CornerRadius
        {
            get { return cornerRadius; }
            set
            {
                cornerRadius = value;
                // Each set replaces the border's stroke shape, so the rounding follows the latest
                // value.
                contextMenuborder.StrokeShape = new RoundRectangle { CornerRadius = new Microsoft.Maui.CornerRadius(value) };
            }
        }

        internal StackOrientation ItemsOrientation
        {
            get { return orientation; }
            set
            {
                orientation = value;
                stackLayout.Orientation = value;
            }
        }

        internal event System.EventHandler<ItemTappedEventArgs> ItemTapped;

        internal TextSelectionContextMenu()
        {
            HorizontalOptions = LayoutOptions.Center;
            VerticalOptions = LayoutOptions.Center;

            // The content is built first, and the setters below then change the same layout and
            // border objects it wired together.
            Content = CreateContent();

            stackLayout.BackgroundColor = moreOptionsMenuBorder.BackgroundColor = Color.FromArgb("#FFF7F2FB");
            ItemsOrientation = StackOrientation.Horizontal;
            DisplayItemsCount = 3;
            CornerRadius = 20;
            stackLayout.Spacing = 0;
            moreOptionsMenuBorder.IsVisible = false;
        }

        private Grid CreateContent()
        {
            Grid content = new Grid();
            content.RowDefinitions.Add(new RowDefinition());
            content.RowDefinitions.Add(new RowDefinition());
            // Row 0 holds the main menu and row 1 the overflow panel, and both rows size to their
            // content.
            content.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);
            content.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Auto);
            content.HorizontalOptions = LayoutOptions.Center;
            content.VerticalOptions = LayoutOptions.Center;

            contextMenuborder.Content = stackLayout;

            content.Children.Add(contextMenuborder);

            Grid.SetRow(contextMenuborder, 0);

            contextMenuborder.Shadow = new Shadow { Offset = new Microsoft.Maui.Graphics.Point(0, 0), Opacity = 0.3f, Radius = 4f };

            moreOptionsMenuBorder.Content = moreOptionsMenu;

            content.Children.Add(moreOptionsMenuBorder);

            moreOptionsMenuBorder.StrokeShape = new RoundRectangle { CornerRadius = new Microsoft.Maui.CornerRadius(4) };

            moreOptionsMenuBorder.HorizontalOptions = LayoutOptions.End;

            Grid.SetRow(moreOptionsMenuBorder, 1);

            return content;
        }

        /// <summary>
        /// Adds multiple item elements to the context menu element.
        /// </summary>
        /// <param name="items">A list of string representing the items to be added.</param>
        internal void AddItems(List<string> items)
        {
            if (items != null && items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    AddItem(items[i]);
                }
            }
        }

        /// <summary>
        /// Add an item element to the context menu element.
        /// </summary>
        /// <param name="item">The item to be added.</param>
        private void AddItem(string item)
        {
            // When the count first reaches the limit, a separator and the toggle glyph are added
            // to the main row before the item itself. The glyph chosen depends on the orientation
            // at that moment.
            if (ItemsCount == DisplayItemsCount)
            {
                stackLayout.Children.Add(Separator());

                if (ItemsOrientation == StackOrientation.Horizontal)
                    stackLayout.Children.Add(Child("\uE759"));
                else
                    stackLayout.Children.Add(Child("\uE725"));
            }

            // Traced with a limit of 3 and five items: items 0 to 2 go to the main row, item 3
            // adds the separator and toggle and goes to the overflow panel, and item 4 follows it.
            if (ItemsCount >= DisplayItemsCount)
            {
                moreOptionsMenu.Children.Add(Child(item));
            }
            else
            {
                stackLayout.Children.Add(Child(item));
            }

            // Only real items are counted, not the separator or the toggle.
            ItemsCount++;
        }

        /// <summary>
        /// The separator is a Line drawn by its background color. It is 1 unit wide in a horizontal
        /// row or 1 unit high in a vertical one, with 8 units of margin above and below.
        /// </summary>
        private Line Separator()
        {
            Line lineElement = new Line();
            lineElement.Margin = new Microsoft.Maui.Thickness(0, 8, 0, 8);
            lineElement.BackgroundColor = Color.FromArgb("#FFCAC4D0");
            if (ItemsOrientation == StackOrientation.Vertical)
                lineElement.HeightRequest = 1;
            else
                lineElement.WidthRequest = 1;

            return lineElement;
        }

        /// <summary>
        /// Add an child element to the context menu.
        /// </summary>
        private Label Child(string item)
        {
            // Items and the toggle share this setup, and the text is both what is shown and what
            // later identifies the item.
            GestureLabel child = new GestureLabel();
            child.TextColor = Microsoft.Maui.Graphics.Color.FromRgba("#1C1B1F");
            child.FontFamily = "Maui Material Assets";
            child.Text = item;
            child.VerticalTextAlignment = TextAlignment.Center;
            child.FontSize = 14;
            child.Padding = new Microsoft.Maui.Thickness(16, 0, 16, 0);
            child.HeightRequest = 40;
            // The label raises PointerPressed from its own touch handling, after applying the
            // pressed shade.
            child.PointerPressed += ItemClicked;
            return child;
        }

        private void ItemClicked(object sender, EventArgs e)
        {
            GestureLabel clickedLabel = sender as GestureLabel;
            if (clickedLabel is not null)
            {
                string item = clickedLabel.Text;
                // It is stored for toggle and ordinary items alike, so Clear resets whichever was
                // pressed last.
                selectedItem = clickedLabel;
                // Any label whose text equals one of the two toggle glyphs acts as the toggle and
                // is never reported through ItemTapped.
                if (item == "\uE725" || item == "\uE759")
                {
                    moreOptionsMenuBorder.IsVisible = !moreOptionsMenuBorder.IsVisible;
                    // The label set its pressed shade just before raising PointerPressed, so
                    // clearing it here leaves the toggle unshaded. Ordinary items keep the shade
                    // until Clear runs or the pointer exits.
                    clickedLabel.ClearBackground();
                }

                else
                    ItemTapped?.Invoke(this, new ItemTappedEventArgs(item));
            }
        }

        /// <summary>
        /// Clears the background color of the selected item and hides the "More Options" menu.
        /// </summary>
        internal void Clear()
        {
            if (selectedItem != null)
                selectedItem.ClearBackground();
            CollapseMoreOptions();
        }

        /// <summary>
        /// To collapse the more options menu.
        /// </summary>
        internal void CollapseMoreOptions()
        {
            moreOptionsMenuBorder.IsVisible = false;
        }
    }

    /// <summary>
    /// Represents a custom label with compund color.
    /// </summary>
    internal class GestureLabel : Label, ITouchListener
    {
        private Color normalColor = Colors.Transparent;

        private Color mouseHoverColor = Color.FromArgb("#141C1B1F");

        private Color pressedColor = Color.FromArgb("#261C1B1E");

        internal event System.EventHandler<System.EventArgs> PointerPressed;

        internal GestureLabel()
        {
            // The label registers itself as its own touch listener, so OnTouch receives its
            // pointer events.
            this.AddTouchListener(this);
        }

        public void OnTouch(PointerEventArgs e)
        {
            switch (e.Action)
            {
                // Released is not handled, so the pressed shade stays until the pointer exits or
                // ClearBackground is called.
                case PointerActions.Pressed:
                    // To provide background color when the View is pressed.
                    this.BackgroundColor = pressedColor;
                    PointerPressed?.Invoke(this, System.EventArgs.Empty);
                    break;
                case PointerActions.Entered:
                    // To provide background color when the View is hovered.
                    this.BackgroundColor = mouseHoverColor;
                    break;
                case PointerActions.Exited:
                    // To remove background color when the View is hovered out.
                    this.BackgroundColor = normalColor;
                    break;
            }
        }

        /// <summary>
        /// The menu calls this to remove the pressed shade, which OnTouch does not clear on
        /// release.
        /// </summary>
        internal void ClearBackground()
        {
            this.BackgroundColor = normalColor;
        }
    }

    /// <summary>
    /// Represents the event arguments for the ItemTapped event in the text selection context menu.
    /// </summary>
    internal class ItemTappedEventArgs : System.EventArgs
    {
        /// <summary>
        /// The item that was tapped in the context menu.
        /// </summary>
        internal string Item;

        /// <summary>
        /// Initializes a new instance of the ItemTappedEventArgs class.
        /// </summary>
        /// <param name="item">The item that was tapped in the context menu.</param>
        internal ItemTappedEventArgs(string item)
        {
            // The item is the text of the pressed label, which is the string that was passed to
            // AddItems.
            Item = item;
        }
    }
}
