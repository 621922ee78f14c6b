/*
 * Holds static default colors and sizes shared by form widgets and list views.
 */
namespace Syncfusion.Maui.PdfViewer
{
    internal class FormConstants
    {
        public FormConstants()
        {
        }

        /// <summary>
        /// Color.FromRgba takes byte components, so alpha 200 of 255 makes this background partly
        /// transparent.
        /// </summary>
        internal static Color DefaultBackgroundColor = Color.FromRgba(204, 215, 255, 200);
        internal static double DefaultItemHeight = 14;
        internal static float DefaultCheckBoxCheckSize = 2;
        internal static int MaxComboBoxListViewHeight = 160;
        internal static int MiniComboBoxListViewHeight = 80;
    }
}
