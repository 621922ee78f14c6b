/*
 * Popup that tells the user where downloaded files are stored on the current platform. On OK it
 * can record that the dialog should stay disabled, then asks its view model to close it.
 */
using Fendavo.Mobile.Helper;
using Mopups.Pages;
namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class MedicalViewerPopup : PopupPage
{
    bool _isDialogDisabled;
    public MedicalViewerPopup()
	{
        InitializeComponent();
        // Every platform other than Android, not only iOS, gets the iPhone Files path text.
        if (DeviceInfo.Platform == DevicePlatform.Android)
        {
            PopupText.Text = "Go to > My File > Downloads > Fendavo";
        }
        else
        {
            PopupText.Text = "Go to > Files > On My iPhone > Fendavo";
        }
    }

    void OK_Button_Tapped(System.Object sender, System.EventArgs e)
    {

        // The helper is called only when the box is checked; leaving it unchecked never passes
        // false.
        if (chkMessage.IsChecked)
        {
            CacheStorageHelper.IsDialogDisabled(true);
        }
        // If the binding context is not a MedicalViewerPopupViewModel, tapping OK leaves the popup
        // open.
        if (BindingContext is MedicalViewerPopupViewModel obj)
        {
            obj.Closepage();
        }
    }
    public bool IsDialogDisabled
    {
        get { return _isDialogDisabled; }
        set
        {
            if (_isDialogDisabled == value)
                return;

            _isDialogDisabled = value;
            OnPropertyChanged(nameof(IsDialogDisabled));
        }
    }
}
