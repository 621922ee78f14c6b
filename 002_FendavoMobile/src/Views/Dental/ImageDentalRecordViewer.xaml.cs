/*
 * Code-behind for the dental record image page; the constructor only loads the layout defined in
 * XAML.
 */
using Fendavo.Mobile.Components;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.Dental;

public partial class ImageDentalRecordViewer : CustomPageNew
{
    public ImageDentalRecordViewer()
    {
        InitializeComponent();
    }
}
