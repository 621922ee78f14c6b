/*
 * Sets up the dental viewer page by loading its XAML, binding the injected view model, then
 * passing the page and its mWebView to NavigateBindingContext.DicomDentalPage.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.ViewModels;

namespace Fendavo.Mobile.Views.Dental;
public partial class DicomDentalViewer : CustomPageNew
{
    public DicomDentalViewer(DicomDentalViewerViewModel dicomDentalViewerViewModel)
    {
        InitializeComponent();
        BindingContext = dicomDentalViewerViewModel;
        NavigateBindingContext.DicomDentalPage(this, mWebView);
    }
}
