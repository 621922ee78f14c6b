/*
 * A form widget carrying a checked flag, otherwise built exactly like its base widget.
 */
namespace Syncfusion.Maui.PdfViewer
{
    internal class CheckBoxWidget : FormWidget
    {
        internal bool IsChecked { get; set; }
        internal CheckBoxWidget(FormField field, RectF bounds, int pageIndex) : base(field, bounds, pageIndex)
        {
        }
    }
}
