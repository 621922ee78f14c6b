/*
 * Code-behind for a page whose content comes entirely from its XAML markup.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Reminders;

public partial class EditHealthReminder : CustomPageNew {

    public EditHealthReminder() {
        // Builds the XAML-declared layout; no other setup happens here.
        InitializeComponent();
    }
}
