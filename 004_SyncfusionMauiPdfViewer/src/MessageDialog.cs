/*
 * Shows a simple notice on the shared dialog base, with a word-wrapped description label as body
 * and one localized Close button in the footer. Callers fill the title and text through
 * SetContent. Closing resets the button style, and OnClose clears the title and text before the
 * base close logic runs, so a reused instance starts blank.
 */
using System;
using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    internal class MessageDialog : DialogBase
    {
        private Label? DescriptionLabel;
        internal MessageDialog()
        {
            this.Title = "";
            CreateDescription();          
            AddBody(DescriptionLabel);
            AddFooterOptions(CreateOptions());
        }

        internal void SetContent(string title, string description)
        {
            Title = title;
            if (DescriptionLabel != null)
            {
                DescriptionLabel.Text = description;
                // Accessibility values are reset to empty strings each time new content is set.
                DescriptionLabel.SetAccessibility("", "");
            }
        }

        private void CreateDescription()
        {
            this.DescriptionLabel = new Label() { MaximumWidthRequest = 312, LineHeight = 1.25, FontSize = 14, TextColor = Color.FromRgba("#49454F"), LineBreakMode = LineBreakMode.WordWrap };
        }

        private void CloseButton_Clicked(object? sender, EventArgs e)
        {
            ResetButtonStyleOnClose(sender);
            Close();
        }

        private List<Button> CreateOptions()
        {
            var CloseButton = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Close"));
            CloseButton.Clicked += CloseButton_Clicked;
            List<Button> buttons = new() { CloseButton };
            return buttons;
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
