/*
 * Popup page whose combo-box selection handler copies the chosen value into the view model's
 * GenderText and recolors the text.
 */
using Microsoft.Maui.Graphics;
using Mopups.Pages;
using Syncfusion.Maui.Inputs;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard
{
    public partial class PregnancyTrackersChildPopUp : PopupPage
    {
        public PregnancyTrackersChildPopUp()
        {
            InitializeComponent();
        }

        private void OnSelectionChangedEmergency(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            // Nothing changes until the binding context is this view model.
            if (BindingContext is not PregnancyTrackersChildPopUpViewModel viewModel)
                return;

            // A cleared selection leaves GenderText as it was.
            if (emergencyNumber.SelectedValue != null)
                viewModel.GenderText = emergencyNumber.SelectedValue.ToString();

            if (sender is SfComboBox comboBox)
            {
                // If the sender is emergencyNumber itself, the opaque black set next replaces this
                // 87% black.
                comboBox.TextColor = Color.FromRgba(0d, 0d, 0d, 0.87);
                emergencyNumber.TextColor = Colors.Black;
            }
        }
    }
}
