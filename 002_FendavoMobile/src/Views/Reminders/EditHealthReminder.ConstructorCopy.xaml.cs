/*
 * Gives this partial page a parameterless constructor that only loads its XAML-declared layout.
 */
using Fendavo.Mobile.Components;
using Mopups.Services;
using Prism.Commands;
using Prism.Services;
using Microsoft.Maui.Controls.Shapes;

namespace Fendavo.Mobile.Views.Reminders;

public partial class EditHealthReminder : CustomPageNew
{
    public EditHealthReminder()
	{
        // Builds the XAML-declared controls; named elements stay null until this runs.
        InitializeComponent();
    }
}
