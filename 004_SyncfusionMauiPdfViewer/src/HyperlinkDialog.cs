/*
 * Shows a link-opening prompt on the shared dialog base, with a word-wrapped description label as
 * body and Cancel and Open footer buttons. Callers set Uri and call SetContent. Open launches Uri
 * in the system-preferred browser when it is not empty, and both buttons reset their style and
 * close. Closing clears title and description, so a reused instance starts blank.
 */
using Microsoft.Maui.ApplicationModel;

namespace Syncfusion.Maui.PdfViewer
{
    internal class HyperlinkDialog : DialogBase
    {
        internal string Uri { get; set; }
        private Label? DescriptionLabel;
        internal HyperlinkDialog()
        {
            CreateDescription();
            AddBody(DescriptionLabel);
            AddFooterOptions(CreateOptions());
        }

        internal void SetContent(string title, string description)
        {
            this.Title = title;
            if (DescriptionLabel != null)
            {
                // The shown text is a localized prefix followed by the given description.
                DescriptionLabel.Text = SfPdfViewerResources.GetLocalizedString("CanOpenWebPage") + description;
            }
        }

        private void CreateDescription()
        {
            this.DescriptionLabel = new Label() { MinimumWidthRequest = 240, MaximumWidthRequest = 312, LineHeight = 1.25, FontSize = 14, TextColor = Color.FromRgba("#49454F"), LineBreakMode = LineBreakMode.WordWrap };
        }

        private List<Button> CreateOptions()
        {
            var CancelButton = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Cancel"));
            CancelButton.Clicked += CancelButton_Clicked;
            var openButton = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Open"));
            openButton.Clicked += OpenButton_Clicked;
            List<Button> buttons = new() { CancelButton, openButton };
            return buttons;
        }

        private void OpenButton_Clicked(object? sender, EventArgs e)
        {
            // With a null or empty Uri nothing is launched, but the dialog still closes.
            if (!String.IsNullOrEmpty(Uri))
            {
                Browser.Default.OpenAsync(Uri, BrowserLaunchMode.SystemPreferred);
            }
            ResetButtonStyleOnClose(sender);
            Close();
        }


        private void CancelButton_Clicked(object? sender, EventArgs e)
        {
            ResetButtonStyleOnClose(sender);
            Close();
        }

        protected override void OnClose()
        {
            Title = "";
            if (this.DescriptionLabel != null)
                DescriptionLabel.Text = "";
            base.OnClose();
        }
    }
}
