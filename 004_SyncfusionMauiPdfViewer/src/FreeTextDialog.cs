/*
 * Builds a full editing panel for a free-text annotation: a fixed 60-unit header row with a cancel
 * icon button and an OK text button, above a star-sized row that holds a multiline editor. The
 * constructor builds the header first, then adds the second row and places the editor in it. When
 * the panel gains a parent, it focuses the editor after a short delay. OK copies the editor text
 * into Text and raises OkClicked with it. Cancel raises CancelClicked and then restores the editor
 * to the annotation's stored text.
 */
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.PdfViewer
{
    internal class FreeTextDialog : DialogBase
    {
        /// <summary>
        /// Source of the text that cancel writes back into the editor.
        /// </summary>
        private FreeTextAnnotation freeTextAnnotation;
        private SfTextInputLayout? freeTextBox;
        private Grid? dialog;

        internal event EventHandler<string>? OkClicked;
        internal event EventHandler? CancelClicked;
        /// <summary>
        /// Set only when OK is pressed, so it holds the last confirmed text, not live edits.
        /// </summary>
        internal string Text { get; private set; }
        internal CustomizedEditor FreeTextEditor { get; set; }


        internal FreeTextDialog(FreeTextAnnotation freeText)
        {
            this.freeTextAnnotation = freeText;
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            CreateDialog();
            // Row 1 is added after CreateDialog has built row 0 for the header; AddBody then
            // places the editor into this row.
            dialog?.AddRowDefinition(new RowDefinition() { Height = GridLength.Star });
            this.Content = dialog;
            var view = CreateFreeTextBox();
            AddBody(view);
        }

        private SfTextInputLayout CreateFreeTextBox()
        {          
            FreeTextEditor = new CustomizedEditor() { VerticalTextAlignment = TextAlignment.Start };
            FreeTextEditor.Placeholder = SfPdfViewerResources.GetLocalizedString("FreeTextEditorPlaceHolder");
            FreeTextEditor.PlaceholderColor = Color.FromArgb("#49454F");
            FreeTextEditor.TextColor = Color.FromArgb("#000000");
            FreeTextEditor.IsTextPredictionEnabled = false;
            // The layout only wraps the editor: its border, strokes, container and hint are turned
            // off or made transparent, so only the editor's text and placeholder show.
            this.freeTextBox = new SfTextInputLayout() { Padding = new Thickness(8, 0, 8, 0), ContainerType = Core.ContainerType.None, Stroke = Colors.Transparent, FocusedStrokeThickness = 0, UnfocusedStrokeThickness = 0, Content = FreeTextEditor, ContainerBackground = Colors.Transparent, ShowHint = false };
            return freeTextBox;
        }

        private void AddBody(View? view)
        {
            if (view != null)
            {
                if (dialog != null)
                {
                    // Clearing row 1 first means a later call swaps the body instead of stacking a
                    // second view in the same row.
                    RemoveChildAtRow(1);
                    view.VerticalOptions = LayoutOptions.Fill;
                    Grid.SetRow(view, 1);
                    dialog.Children.Add(view);
                }
            }
        }

        private void RemoveChildAtRow(int rowIndex)
        {
            if (dialog != null)
            {
                foreach (var child in dialog.Children)
                {
                    // Only the first child found in the row is removed, because the loop breaks
                    // after one removal.
                    if (Grid.GetRow((BindableObject)child) == rowIndex)
                    {
                        dialog.Remove(child);
                        break;
                    }
                }
            }
        }

        private void CreateDialog()
        {
            this.dialog = new Grid() { BackgroundColor = Color.FromArgb("#FFFBFE") };
            dialog?.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(60)});
            var header = CreateHeader();
            Grid.SetRow(header, 0);
            dialog?.Children.Add(header);
        }

        protected override async void OnParentChanged()
        {
            base.OnParentChanged();
            if (this.Parent != null)
            {
                // Focus is requested 50 ms after the panel gains a parent rather than at once;
                // losing the parent requests nothing.
                await Task.Delay(50);
                FreeTextEditor?.Focus();
            }
        }

        internal Grid CreateHeader()
        {
            var headerGrid = new Grid();
            headerGrid.BackgroundColor = Color.FromArgb("#F3EDF7");
            headerGrid.HeightRequest = 60;
            var closeButton = CreateCloseButton();
            closeButton.Margin = new Thickness(10, 0, 0, 0);
            closeButton.VerticalOptions = LayoutOptions.Center;
            // Both buttons share the single cell of headerGrid. The close button is pushed to the
            // start, and the save button keeps End from CreateSaveButton, so they sit at opposite
            // edges.
            closeButton.HorizontalOptions = LayoutOptions.Start;

            closeButton.Clicked += OnCancelClicked;
            headerGrid.Children.Add(closeButton);
            var saveButton = CreateSaveButton();
    
            saveButton.Clicked += OnOkClicked;
            saveButton.Margin = new Thickness(0, 0, 10, 0);
            saveButton.VerticalOptions = LayoutOptions.Center;
            
            headerGrid.Children.Add(saveButton);

            return headerGrid;
        }

        private Button CreateCloseButton()
        {
            var button = new MaterialIconButton() { Text = "\ue70b", HorizontalOptions = LayoutOptions.End, FontSize = 20, TextColor = Color.FromArgb("#49454F") };
            return button;
        }

        private Button CreateSaveButton()
        {
            var button = new Button() { Text = SfPdfViewerResources.GetLocalizedString("Ok"), TextColor = Color.FromArgb("#6750A4"), BackgroundColor = Colors.Transparent, HorizontalOptions = LayoutOptions.End, FontSize = 14, CornerRadius = 20 };
            return button;
        }

        private void OnCancelClicked(object? sender, EventArgs e)
        {        
            if (this.FreeTextEditor != null && this.freeTextAnnotation != null)
            {
                FreeTextEditor.HideKeyboard();
                // Handlers run before the editor is reset, so they still see the edited text; the
                // reset afterwards means the editor shows the annotation's saved text again.
                this.CancelClicked?.Invoke(this, EventArgs.Empty);
                FreeTextEditor.Text = freeTextAnnotation.Text;
            }    
        }

        private void OnOkClicked(object? sender, EventArgs e)
        {
            if (this.FreeTextEditor != null)
            {               
                FreeTextEditor.HideKeyboard();
                // Text is stored before OkClicked fires, so handlers may read either the property
                // or the event argument.
                this.Text = FreeTextEditor.Text;
                this.OkClicked?.Invoke(this, FreeTextEditor.Text);
            }
        }
    }
}
