/*
 * Code-behind for the dental record PDF page; the constructor only loads the layout defined in
 * XAML.
 */
using Fendavo.Mobile.Components;
using Plugin.Media.Abstractions;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.Dental;

public partial class  PdfDentalRecordViewer : CustomPageNew
{
    public PdfDentalRecordViewer()
    {
        InitializeComponent();
    }
}
