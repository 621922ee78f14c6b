/*
 * Builds the PDF viewer's outline pane, a title bar with a back or close button above a list of
 * bookmark entries. The bookmark tree is shown as one flat ObservableCollection in display order:
 * expanding an entry inserts its children right after it, and collapsing removes the entries after
 * it that are indented deeper. On desktop and tablet the pane is a 350-unit panel beside a
 * semi-transparent area that closes the pane when tapped; on phones the pane is added without that
 * overlay. PopulateInitialBookmarks fills the list, and tapping an entry closes the pane and
 * raises OutlineListViewItemTapped. Close detaches the pane from a hosting SfPdfViewer, and Unload
 * restores the list layout and clears the entries.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.ListView;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Class for the Outline view.
    /// </summary>
    internal class OutlineView : SfView
    {
        /// <summary>
        /// Holds the list element of the outline container.
        /// </summary>
        private ObservableCollection<BookmarkPaneBindingContext>? currentListElements;

        /// <summary>
        /// Holds the overlay container to hold the content view of outline.
        /// </summary>
        private Grid? overlayContainer;

        /// <summary>
        /// Holds the outline view container to show outline items.
        /// </summary>
        private Grid? outlineContainer;

        /// <summary>
        /// Holds the outline list view - list of outline elements.
        /// </summary>
        private SfListView? listView;

        /// <summary>
        /// Holds the no bookmarks label.
        /// </summary>
        private Label? noBookmarksLabel;

        /// <summary>
        /// Occurs when the list item is tapped.
        /// </summary>
        internal event EventHandler<EventArgs>? OutlineListViewItemTapped;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlineView"/> class.
        /// </summary>
        internal OutlineView()
        {
            // Builds the visual tree once, so listView, outlineContainer and overlayContainer are
            // set from here on, while currentListElements and noBookmarksLabel stay null until
            // PopulateInitialBookmarks runs.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize outline view components.
        /// </summary>
        private void InitializeComponent()
        {
            this.PropertyChanged += this.OutlineView_PropertyChanged;
            overlayContainer = this.CreateOverlayContainer();
            listView = this.CreateOutlineListView();
            outlineContainer = this.CreateListViewContainer(listView);
            if (DeviceInfo.Current.Idiom == DeviceIdiom.Desktop || DeviceInfo.Current.Idiom == DeviceIdiom.Tablet)
            {
                outlineContainer.SetColumn(1);
                overlayContainer.Children.Add(outlineContainer);
                this.Children.Add(overlayContainer);
            }
            else
            {
                this.Children.Add(outlineContainer);
            }
        }

        /// <summary>
        /// Returns on outline view property changed.
        /// </summary>
        /// <param name="sender">The sender value.</param>
        /// <param name="e">The event.</param>
        private void OutlineView_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IView.FlowDirection))
            {
                if (this.listView != null)
                {
                    // The converter reads IsRTL whenever an expand icon's binding evaluates, so
                    // the flag is updated here and the items are refreshed to redraw their icons
                    // for the new direction.
                    this.outlineElementExpandIconConverter.IsRTL = this.FlowDirection == FlowDirection.RightToLeft;
                    this.listView.RefreshItem();
                }
            }
        }

        /// <summary>
        /// Triggers it on the list view item tapped.
        /// </summary>
        /// <param name="sender">The sender value.</param>
        /// <param name="e">The ItemTappedEventArgs.</param>
        private void SfListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            // The pane closes before the event is raised, and the event's sender is the tapped
            // BookmarkPaneBindingContext rather than this view, so handlers reach the bookmark's
            // PageIndex and Destination through the sender.
            this.Close();
            this.OutlineListViewItemTapped?.Invoke(e.DataItem, EventArgs.Empty);
        }

        #region Outline appearance configurations

        /// <summary>
        /// Converter class for setting the FlowDirection to the back button.
        /// </summary>
        private FlowDirectionToRotationConverter flowDirectionToRotationConverter = new FlowDirectionToRotationConverter();

        /// <summary>
        ///  Converter class for setting the MaterialIcon to the Outline list view item.
        /// </summary>
        private OutlineElementExpandIconConverter outlineElementExpandIconConverter = new OutlineElementExpandIconConverter();

        /// <summary>
        ///  Converter class for setting the Margin to the Outline list view item.
        /// </summary>
        private OutlineElementMarginConverter outlineElementMarginConverter = new OutlineElementMarginConverter();

        /// <summary>
        ///  Converter class for setting the Padding to the Outline list view item.
        /// </summary>
        private OutlineElementPaddingConverter outlineElementPaddingConverter = new OutlineElementPaddingConverter();

        /// <summary>
        /// Populate initial outline elements.
        /// </summary>
        /// <param name="bookmarkBase">The PdfBookmarkBase.</param>
        internal void PopulateInitialBookmarks(PdfBookmarkBase bookmarkBase)
        {
            if (this.listView != null)
            {
                // Each call starts a new collection with only the top-level bookmarks at the
                // default LeftMargin of 0; deeper levels enter the list only when an entry is
                // expanded.
                this.currentListElements = new ObservableCollection<BookmarkPaneBindingContext>();
                if (bookmarkBase.Count > 0)
                {
                    for (int i = 0; i < bookmarkBase.Count; i++)
                    {
                        var bookmark = bookmarkBase[i];
                        var outline = new BookmarkPaneBindingContext(bookmark);
                        this.currentListElements?.Add(outline);
                    }

                    // ItemsSource is assigned only when there is at least one bookmark.
                    this.listView.ItemsSource = this.currentListElements;
                }
                else
                {
                    // The label is created on the first bookmark-less document and reused after
                    // that.
                    if (this.noBookmarksLabel == null)
                    {
                        this.noBookmarksLabel = new Label();
                        this.noBookmarksLabel.FontAttributes = FontAttributes.Bold;
                        this.noBookmarksLabel.Text = SfPdfViewerResources.GetLocalizedString("NoOutline");
                        this.noBookmarksLabel.FontSize = 16;
                        this.noBookmarksLabel.TextColor = Color.FromArgb("#1C1B1F");
                        this.noBookmarksLabel.VerticalOptions = LayoutOptions.Center;
                        this.noBookmarksLabel.HorizontalOptions = LayoutOptions.Center;
                        this.noBookmarksLabel.VerticalTextAlignment = TextAlignment.Center;
                    }
                    // The list view is taken out of row 1 and the label is put there in its place;
                    // Unload reverses this swap.
                    this.outlineContainer?.Children?.Remove(this.listView);
                    this.noBookmarksLabel.SetRow(1);
                    this.outlineContainer?.Children?.Add(this.noBookmarksLabel);
                }
            }
        }
        
        /// <summary>
        /// Creates and configures the back button.
        /// </summary>
        /// <returns>The back button.</returns>
        private Button CreateBackButton()
        {
            var button = new MaterialIconButton
            {
                FontSize = 20,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromArgb("#49454F"),
                BorderColor = Colors.Transparent,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Colors.Transparent
            };
            // The rotation follows this view's FlowDirection, so the arrow glyph turns around in
            // right-to-left layouts; this binding uses its own converter instance rather than the
            // shared field.
            button.SetBinding(VisualElement.RotationProperty,
                new Binding
                {
                    Source = this,
                    Path = nameof(this.FlowDirection),
                    Converter = new FlowDirectionToRotationConverter()
                });
            button.Clicked += this.CloseButton_Clicked;
            // Desktop and tablet show a close button on the right edge of the side panel, while
            // phones show a back button on the left, so the margins mirror each other.
            if (DeviceInfo.Current.Idiom == DeviceIdiom.Desktop || DeviceInfo.Current.Idiom == DeviceIdiom.Tablet)
            {
                button.Margin = new Thickness(0, 8, 8, 8);
                button.Text = "\uE70B";
                button.SetAccessibility("Close");
            }
            else
            {
                button.Margin = new Thickness(8, 8, 0, 8);
                button.Text = "\uE72D";
                button.SetAccessibility("Back");
            }
            return button;
        }

        /// <summary>
        /// Creates and configures the title label.
        /// </summary>
        /// <returns>The title label.</returns>
        private Label CreateTitleLabel()
        {
            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                Text = SfPdfViewerResources.GetLocalizedString("Outline"),
                FontSize = 16,
                TextColor = Color.FromArgb("#1C1B1F"),
                Background = Colors.Transparent,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            return titleLabel;
        }

        /// <summary>
        /// Create and configures the title bar.
        /// </summary>
        /// <returns>The title bar grid.</returns>
        private Grid CreateTitleBar()
        {
            var backButton = this.CreateBackButton();
            var titleLabel = this.CreateTitleLabel();
            titleLabel.SetAccessibility("", "");
            var separator = new Line
            {
                HeightRequest = 1,
                BackgroundColor = Color.FromArgb("#CAC4D0")
            };
            Grid grid = new Grid() { Background = Colors.Transparent };
            // The separator spans both columns in row 1, directly under the button and title.
            separator.SetColumn(0);
            separator.SetColumnSpan(2);
            separator.SetRow(1);
            backButton.SetRow(0);
            titleLabel.SetRow(0);
            // The column order follows where CreateBackButton places the button: a 48-unit column
            // on the right for desktop and tablet, on the left for phones, with the title taking
            // the remaining width.
            if (DeviceInfo.Current.Idiom == DeviceIdiom.Desktop || DeviceInfo.Current.Idiom == DeviceIdiom.Tablet)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 48 });
                backButton.SetColumn(1);
                titleLabel.SetColumn(0);
                titleLabel.Margin = new Thickness(16, 16, 0, 16);
            }
            else
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 48 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                backButton.SetColumn(0);
                titleLabel.SetColumn(1);
                titleLabel.Margin = new Thickness(8, 16, 0, 16);
            }
            //// Row Definitions
            grid.RowDefinitions.Add(new RowDefinition { Height = 56 });
            // Rows of 56 and 1 add up to 57, the height that CreateListViewContainer reserves for
            // the title bar.
            grid.RowDefinitions.Add(new RowDefinition { Height = 1 });
            //// Adding elements to the grid.
            grid.Children.Add(backButton);
            grid.Children.Add(titleLabel);
            grid.Children.Add(separator);
            return grid;
        }
        
        /// <summary>
        /// Create and configures the outline list view.
        /// </summary>
        /// <returns>The list view.</returns>
        private SfListView CreateOutlineListView()
        {
            // With AutoFitMode.Height, each row's height follows its content instead of a fixed
            // row height.
            SfListView listView = new SfListView()
            {
                AutoFitMode = Syncfusion.Maui.ListView.AutoFitMode.Height,
                Margin = new Thickness(0, 10, 0, 0)
            };
            listView.ItemTapped += this.SfListView_ItemTapped;
            // The factory builds a new ViewCell for every row, but all rows share the converter
            // fields of this view.
            listView.ItemTemplate = new DataTemplate(() =>
            {
                return this.GetListViewItemTemplate();
            });
            return listView;
        }

        /// <summary>
        /// Creates and configures the list view container.
        /// </summary>
        /// <param name="listView">The outline list view.</param>
        /// <returns>The container holding the outline elements.</returns>
        private Grid CreateListViewContainer(SfListView listView)
        {
            // Row 1 is the star-sized area that holds either the list view or the no-bookmarks
            // label.
            Grid grid = new Grid() { Background = Color.FromArgb("#F3EDF7"), RowSpacing = 0 };
            Grid titleBarContainer = this.CreateTitleBar();
            //// Row Definitions
            grid.RowDefinitions.Add(new RowDefinition { Height = 57 });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            titleBarContainer.SetRow(0);
            listView.SetRow(1);
            //// Adding elements to the grid.
            grid.Children.Add(titleBarContainer);
            grid.Children.Add(listView);
            return grid;
        }

        /// <summary>
        /// Creates and configures an overlay container.
        /// </summary>
        /// <returns>The overlay container.</returns>
        private Grid CreateOverlayContainer()
        {
            Grid grid = new Grid() { Background = Colors.Transparent };
            //// Column Definitions
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Column 1 is the fixed 350-unit outline panel, and column 0 takes whatever width is
            // left.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 350 });
            //// Row Definitions
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            SemiTransparentBackgroundView innerContent = new SemiTransparentBackgroundView();
            // Tapping the semi-transparent area outside the panel closes the pane.
            innerContent.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { this.Close(); }) });
            innerContent.SetColumn(0);
            //// Adding elements to the grid.
            grid.Children.Add(innerContent);
            return grid;
        }

        /// <summary>
        /// Creates and configures the list view row item.
        /// </summary>
        /// <returns>View cell for the list view row.</returns>
        private ViewCell GetListViewItemTemplate()
        {
            ViewCell viewCell = new ViewCell();
            Grid grid = new Grid() { Background = Colors.Transparent };
            //// Column Definitions
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 48 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // Each row has a 48-unit column for the expand button and a star column for the title.
            var expandIcon = new Button
            {
                FontSize = 18,
                FontFamily = "Maui Material Assets",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Colors.Transparent,
                TextColor = Color.FromArgb("#49454F"),
                BorderColor = Colors.Transparent,
                CornerRadius = 0
            };
            expandIcon.SetAccessibility("Expand");
            expandIcon.SetBinding(VisualElement.RotationProperty,
                new Binding
                {
                    Source = this,
                    Path = nameof(this.FlowDirection),
                    Converter = flowDirectionToRotationConverter
                });
            // The glyph depends on IsExpanded through the converter, which also uses the IsRTL
            // flag set when the flow direction changes.
            expandIcon.SetBinding(Button.TextProperty,
                new Binding
                {
                    Path = "IsExpanded",
                    Converter = this.outlineElementExpandIconConverter
                });
            // The CommandParameter is bound to the row's own data item, and ExpandButton_Clicked
            // reads the entry from it.
            expandIcon.SetBinding(Button.CommandParameterProperty, ".");
            // The button is hidden on leaf entries, so the expand handler only runs for entries
            // whose Children list is non-empty.
            expandIcon.SetBinding(VisualElement.IsVisibleProperty, "HasChildren");
            expandIcon.SetColumn(0);
            expandIcon.Clicked += this.ExpandButton_Clicked;
            grid.Children.Add(expandIcon);
            // The title is an input-transparent button, so taps pass through to the list view's
            // ItemTapped instead of being handled by the button.
            var outlineLabel = new Button
            {
                FontSize = 14,
                TextColor = Color.FromArgb("#1C1B1F"),
                Background = Colors.Transparent,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 10, 0, 10),
                InputTransparent = true,
                BorderWidth = 0
            };
            outlineLabel.SetBinding(Button.TextProperty, "Title");
            outlineLabel.SetAccessibility("");
            // Indentation comes from LeftMargin through the margin converter, and the padding
            // depends on whether the row has an expand button.
            grid.SetBinding(View.MarginProperty, "LeftMargin", converter: this.outlineElementMarginConverter);
            grid.SetBinding(Microsoft.Maui.Controls.Layout.PaddingProperty, "HasChildren", converter: this.outlineElementPaddingConverter);
            outlineLabel.SetColumn(1);
            grid.Children.Add(outlineLabel);
            viewCell.View = grid;
            return viewCell;
        }
        
        /// <summary>
        /// Triggers on the expand button clicked.
        /// </summary>
        /// <param name="sender">The sender value.</param>
        /// <param name="e">The Event Arguments.</param>
        private void ExpandButton_Clicked(object? sender, EventArgs e)
        {
            var button = (Button?)sender;
            var outlineElement = button?.CommandParameter as BookmarkPaneBindingContext;
            if (button != null && outlineElement != null && this.currentListElements != null)
            {
                // In the flat list, index is the slot just past the clicked entry and nextParent
                // is whatever entry is there now, or null if the clicked entry is last.
                int index = this.currentListElements.IndexOf(outlineElement) + 1;
                BookmarkPaneBindingContext? nextParent = null;
                if (index < this.currentListElements.Count)
                {
                    nextParent = this.currentListElements[index];
                }
                // A collapsed entry has no descendants in the list, so nextParent is the boundary
                // before which its children are inserted.
                if (!outlineElement.IsExpanded)
                {
                    this.UpdateItemsOnExpand(outlineElement, nextParent);
                }
                else
                {
                    //// Collapse
                    var value = this.currentListElements[index];
                    // Everything indented deeper than the clicked entry is one of its descendants.
                    // For example, with A(0) expanded and followed by B(12), C(24) and D(0), B and
                    // C are removed and the loop stops at D because its margin of 0 is not greater
                    // than 0. An expanded entry is always followed by at least its first child.
                    while (value.LeftMargin > outlineElement.LeftMargin && index < this.currentListElements.Count)
                    {
                        this.currentListElements.Remove(value);
                        if (index < this.currentListElements.Count)
                        {
                            value = this.currentListElements[index];
                        }
                    }
                }

                // The flag toggles only after the list has changed, and its setter raises
                // PropertyChanged so the icon binding shows the new state.
                outlineElement.IsExpanded = !outlineElement.IsExpanded;
            }
        }

        /// <summary>
        /// Update the items on expand.
        /// </summary>
        /// <param name="parent">The expanded element.</param>
        /// <param name="nextParent">The outline element in the next index level.</param>
        private void UpdateItemsOnExpand(BookmarkPaneBindingContext parent, BookmarkPaneBindingContext? nextParent)
        {
            if (this.currentListElements != null)
            {
                // Children is built on first access and then cached, so the same child objects are
                // inserted again each time and keep their own IsExpanded state.
                foreach (var child in parent.Children!)
                {
                    // The index is recomputed for every child because each insert shifts
                    // nextParent one slot later. For example, with A at 0 and D at 1, child B goes
                    // in at 1, D moves to 2, and child C goes in at 2, which keeps the children in
                    // order.
                    int index = this.currentListElements.Count;
                    if (nextParent != null)
                    {
                        index = this.currentListElements.IndexOf(nextParent);
                    }

                    // Each level adds 12 (0, 12, 24, ...), and the collapse loop depends on this
                    // strict increase to tell descendants apart from siblings.
                    child.LeftMargin = parent.LeftMargin + 12;
                    this.currentListElements.Insert(index, child);
                    // A child that was expanded before the parent collapsed opens again. The
                    // recursion uses the same nextParent, so the grandchildren land right after
                    // the child and before the child's next sibling.
                    if (child.HasChildren && child.IsExpanded)
                    {
                        this.UpdateItemsOnExpand(child, nextParent);
                    }
                }
            }
        }
        #endregion Outline appearance configurations

        /// <summary>
        /// Triggers on the close button clicked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">Event Arguments.</param>
        private void CloseButton_Clicked(object? sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the selected item.
        /// </summary>
        internal void ClearSelection()
        {
            this.listView?.SelectedItems?.Clear();
        }

        /// <summary>
        /// Close the OutlineView.
        /// </summary>
        internal void Close()
        {
            // Nothing happens unless the pane is hosted directly by an SfPdfViewer.
            if (this.Parent is SfPdfViewer pdfViewer)
            {
                pdfViewer.SetValue(SfPdfViewer.IsOutlineViewVisibleProperty, false);
                // The viewer's visibility property is set directly, while removing the pane from
                // the viewer's children is passed to DispatcherUtils.Dispatch instead of running
                // inline.
                DispatcherUtils.Dispatch(this, () =>
                {
                    pdfViewer.Children.Remove(this);
                });
            }
        }

        /// <summary>
        /// Unloads the outline view content.
        /// </summary>
        internal void Unload()
        {
            // The layout is restored only when the label exists and the collection is empty, which
            // is the state PopulateInitialBookmarks leaves for a document without bookmarks, so
            // the next document starts from the list layout.
            if (this.outlineContainer != null && this.listView != null && this.noBookmarksLabel != null && this.currentListElements?.Count == 0)
            {
                if (this.outlineContainer.Children.Contains(this.noBookmarksLabel))
                {
                    this.outlineContainer.Children.Remove(this.noBookmarksLabel);
                }

                if (!this.outlineContainer.Children.Contains(this.listView))
                {
                    this.listView.SetRow(1);
                    this.outlineContainer.Children.Add(this.listView);
                }
            }

            // Clearing the shared collection also empties the list view when that collection is
            // its ItemsSource, and then the pane is closed.
            this.currentListElements?.Clear();
            this.Close();
        }
    }
}
