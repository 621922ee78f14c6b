using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>Base of the viewer's dialogs: a title, a body and a row of footer buttons over a dimmed background.</summary>
    internal class DialogBase : ContentView
    {
        private readonly Label titleLabel = new Label { FontSize = 20, Margin = new Thickness(24, 24, 24, 16) };
        private readonly ContentView body = new ContentView { Margin = new Thickness(24, 0) };
        private readonly HorizontalStackLayout footer = new HorizontalStackLayout { HorizontalOptions = LayoutOptions.End, Margin = new Thickness(24, 16), Spacing = 8 };

        internal DialogBase()
        {
            // Title and footer rows size to their content; the body row takes the remaining
            // height.
            var grid = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) }, BackgroundColor = Color.FromArgb("#F3EDF7") };
            grid.Add(titleLabel, 0, 0);
            grid.Add(body, 0, 1);
            grid.Add(footer, 0, 2);
            // The dialog box has a fixed width of 312 and is centered in the dialog's area.
            Content = new Border { Content = grid, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 312 };
        }

        /// <summary>
        /// Static, so one flag is shared by every dialog instance.
        /// </summary>
        internal static bool IsAnyDialogOpen { get; set; }

        internal event EventHandler<EventArgs>? CloseRequested;

        /// <summary>
        /// A dialog counts as open only while it has a parent.
        /// </summary>
        internal bool IsOpen => Parent != null;

        internal string Title { get => titleLabel.Text; set => titleLabel.Text = value; }

        internal void AddBody(View? view) => body.Content = view;

        internal void AddFooterOptions(List<Button> buttons)
        {
            // Cleared first, so a second call replaces the buttons instead of appending to them.
            footer.Children.Clear();
            foreach (var button in buttons)
                footer.Children.Add(button);
        }

        internal Button CreateTextButton(string text) => new MaterialTextButton { Text = text, FontSize = 14 };

        internal void ResetButtonStyleOnClose(object? sender) => (sender as MaterialButton)?.ResetStyleOnDisappearing();

        /// <summary>
        /// Only raises CloseRequested. The dialog does not remove itself; that is left to the
        /// handler.
        /// </summary>
        internal void Close() => OnClose();

        protected virtual void OnClose() => CloseRequested?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Asks for the password of an encrypted document.</summary>
    internal class PasswordDialog : DialogBase
    {
        private readonly Entry entry = new Entry { IsPassword = true };
        private readonly Label error = new Label { TextColor = Colors.Red, IsVisible = false };

        internal PasswordDialog()
        {
            Title = SfPdfViewerResources.GetLocalizedString("PasswordDialogHeaderText");
            AddBody(new VerticalStackLayout { Children = { entry, error } });
            var cancel = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Cancel"));
            cancel.Clicked += (s, e) => Close();
            var open = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Open"));
            // The Open button and the Enter key submit the same way, with a null entry treated as
            // empty. Neither closes the dialog, so a wrong password can be reported with
            // NotifyInvalidPassword.
            open.Clicked += (s, e) => { Password = entry.Text ?? string.Empty; PasswordSubmitted?.Invoke(this, EventArgs.Empty); };
            entry.Completed += (s, e) => { Password = entry.Text ?? string.Empty; PasswordSubmitted?.Invoke(this, EventArgs.Empty); };
            AddFooterOptions(new List<Button> { cancel, open });
        }

        internal event EventHandler<EventArgs>? PasswordSubmitted;

        internal string Password { get; private set; } = string.Empty;

        /// <summary>
        /// The error stays visible until Reset.
        /// </summary>
        internal void NotifyInvalidPassword()
        {
            error.Text = SfPdfViewerResources.GetLocalizedString("InvalidPassword");
            error.IsVisible = true;
        }

        internal void Reset()
        {
            entry.Text = string.Empty;
            Password = string.Empty;
            error.IsVisible = false;
        }
    }

    /// <summary>Edits the text of a sticky note.</summary>
    internal class StickyNoteDialog : DialogBase
    {
        private readonly Editor editor = new Editor { HeightRequest = 120 };
        private StickyNoteAnnotation? annotation;

        internal StickyNoteDialog()
        {
            AddBody(editor);
            var cancel = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Cancel"));
            cancel.Clicked += (s, e) => Close();
            var ok = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Ok"));
            ok.Clicked += (s, e) =>
            {
                // The note's text is written only on Ok, so Cancel leaves it unchanged. The event
                // is raised even when no annotation is set.
                if (annotation != null)
                    annotation.Text = editor.Text ?? string.Empty;
                StickNoteTextSubmitted?.Invoke(this, EventArgs.Empty);
            };
            AddFooterOptions(new List<Button> { cancel, ok });
        }

        internal event EventHandler<EventArgs>? StickNoteTextSubmitted;

        internal void SetAnnotationAndStickyText(StickyNoteAnnotation note)
        {
            annotation = note;
            editor.Text = note.Text;
        }

        internal void Reset()
        {
            // Dropping the annotation means a later Ok cannot write to the previous note.
            annotation = null;
            editor.Text = string.Empty;
        }
    }

    /// <summary>Draws a signature and sets it on a signature field.</summary>
    internal class SignaturePadDialog : DialogBase
    {
        /// <summary>
        /// Each stroke is a flat list of x, y pairs: a drag from (10, 20) to (12, 25) gives [10,
        /// 20, 12, 25].
        /// </summary>
        private readonly List<List<float>> strokes = new List<List<float>>();
        private SignatureFormField? field;

        internal SignaturePadDialog()
        {
            var pad = new GraphicsView { HeightRequest = 160, BackgroundColor = Colors.White };
            pad.StartInteraction += (s, e) => strokes.Add(new List<float> { e.Touches[0].X, e.Touches[0].Y });
            // A drag only extends the last stroke and is ignored when no stroke was started.
            pad.DragInteraction += (s, e) => { if (strokes.Count > 0) { strokes[^1].Add(e.Touches[0].X); strokes[^1].Add(e.Touches[0].Y); } };
            AddBody(pad);
            var clear = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Clear"));
            clear.Clicked += (s, e) => strokes.Clear();
            var create = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Create"));
            create.Clicked += (s, e) =>
            {
                if (field != null && strokes.Count > 0)
                    field.Signature = new InkAnnotation(strokes.Select(st => st.ToList()).ToList(), field.PageNumber);
                Close();
            };
            AddFooterOptions(new List<Button> { clear, create });
        }

        internal void SetSignatureField(SignatureFormField signatureField)
        {
            field = signatureField;
            // Clearing the strokes here makes the pad start empty for each field.
            strokes.Clear();
        }
    }

    /// <summary>Lets the user pick the item of a combo box field.</summary>
    internal class ComboBoxFormFieldListDialog : Grid
    {
        internal ComboBoxFormFieldListDialog(ComboBoxFormField field, double height)
        {
            var list = new VerticalStackLayout();
            foreach (var item in field.Items)
            {
                var button = new Button { Text = item };
                // Each button captures its own item, because the foreach variable is new on every
                // pass.
                button.Clicked += (s, e) => { field.SelectedItem = item; CloseRequested?.Invoke(this, EventArgs.Empty); };
                list.Children.Add(button);
            }
            // A height of zero or less means the list's height is not limited.
            Children.Add(new ScrollView { Content = list, MaximumHeightRequest = height > 0 ? height : double.PositiveInfinity });
        }

        internal event EventHandler<EventArgs>? CloseRequested;
    }

    /// <summary>An item of the list box dialog with its check state.</summary>
    internal class FormListItem : System.ComponentModel.INotifyPropertyChanged
    {
        private bool isChecked;

        internal FormListItem(string title, bool isChecked) { Title = title; this.isChecked = isChecked; }

        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        public string Title { get; }

        public bool IsChecked
        {
            get => isChecked;
            // Raises the event only when the value really changes.
            set { if (isChecked != value) { isChecked = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsChecked))); } }
        }
    }

    /// <summary>The editor of free-text annotations.</summary>
    internal class CustomizedEditor : Editor
    {
        internal bool SelectAllOnFocus { get; set; }

        internal CustomizedEditor()
        {
            // When enabled, gaining focus selects the whole text; a null text selects nothing.
            Focused += (s, e) => { if (SelectAllOnFocus) { CursorPosition = 0; SelectionLength = Text?.Length ?? 0; } };
        }

        internal void HideKeyboard() => Unfocus();
    }

    internal class MaterialButton : Button
    {
        /// <summary>
        /// Restores full opacity.
        /// </summary>
        internal void ResetStyleOnDisappearing() => Opacity = 1;
    }

    internal class MaterialTextButton : MaterialButton
    {
        internal MaterialTextButton() { BackgroundColor = Colors.Transparent; TextColor = Color.FromArgb("#6750A4"); }
    }

    internal class MaterialIconButton : MaterialButton
    {
        internal MaterialIconButton() { FontFamily = "Maui Material Assets"; }
    }

    /// <summary>Rotates the expand arrow of the outline for right-to-left layouts.</summary>
    internal class FlowDirectionToRotationConverter : IValueConverter
    {
        /// <summary>
        /// Only RightToLeft turns the arrow by 180 degrees. Any other value, including null, gives
        /// 0.
        /// </summary>
        public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is FlowDirection.RightToLeft ? 180d : 0d;
        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>The expand icon of an outline element: a right arrow, or a down arrow when expanded.</summary>
    internal class OutlineElementExpandIconConverter : IValueConverter
    {
        internal bool IsRTL { get; set; }
        /// <summary>
        /// An expanded element uses the same glyph in both directions. A collapsed element picks
        /// its glyph by IsRTL.
        /// </summary>
        public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is true ? "\ue70d" : IsRTL ? "\ue70f" : "\ue70e";
        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Indents an outline element by its level.</summary>
    internal class OutlineElementMarginConverter : IValueConverter
    {
        /// <summary>
        /// 16 per level, so level 3 gets a left margin of 48. A value that is not an int gives 0.
        /// </summary>
        public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => new Thickness(value is int level ? level * 16 : 0, 0, 0, 0);
        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Leaves room for the expand icon only when the element has children.</summary>
    internal class OutlineElementPaddingConverter : IValueConverter
    {
        /// <summary>
        /// True gives no left padding. False, or any other value, gives 40.
        /// </summary>
        public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => new Thickness(value is true ? 0 : 40, 0, 0, 0);
        public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    internal static class ViewExtensions
    {
        internal static void SetAccessibility(this View view, string name, string? hint = null)
        {
            SemanticProperties.SetDescription(view, name);
            // The hint is set only when one is given, so passing null leaves an existing hint
            // unchanged.
            if (hint != null)
                SemanticProperties.SetHint(view, hint);
        }

        internal static void SetRow(this View view, int row) => Grid.SetRow(view, row);

        internal static void SetColumn(this View view, int column) => Grid.SetColumn(view, column);

        internal static void SetColumnSpan(this View view, int span) => Grid.SetColumnSpan(view, span);
    }
}
