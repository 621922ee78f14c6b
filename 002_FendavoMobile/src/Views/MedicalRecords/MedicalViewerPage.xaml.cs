using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class MedicalViewerPage : CustomPageNew
{
    public MedicalViewerPage(MedicalViewerPageViewModel medicalViewerPageViewModel)
    {
        InitializeComponent();
        BindingContext = medicalViewerPageViewModel;
        NavigateBindingContext.MedicalViewerPage(this, webView);
        // The view model hands a fetched PDF over through this hook; the viewer shows it.
        medicalViewerPageViewModel.ReloadWebview = stream => medicalViewerPageViewModel.BrowsePdfDocumentUrl = stream;
    }
}
