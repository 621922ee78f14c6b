/*
 * Code-behind for a popup where the user picks a health reminder frequency from a picker, with the
 * choice handed back to the page that opened it. Each picker handler first checks that the
 * BindingContext is a PopUpHealthReminderViewModel and does nothing otherwise. Selection changes
 * go to the view model's SelectedArea, and cancel runs CancelPressed. OK runs OkPressed, builds
 * GetText from the selection and closes the popup with the selection as the "Frequency" parameter.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using Fendavo.Mobile.Components;
using static IO.Swagger.Model.FendavoMobApiServicesFeaturesRemindersAddHealthReminderV2Request;
using Command = Microsoft.Maui.Controls.Command;
using Syncfusion.Maui.Picker;

namespace Fendavo.Mobile.Views.Reminders
{
    public partial class PopUpHealthReminder : Mopups.Pages.PopupPage
    {

        internal class FrequencyUnit
        {
            public string FrequencyLabel { get; set; }
            public FrequencyUnitEnum Unit { get; set; }
            public int FrequencyId { get; set; }

            /// <summary>
            /// Returning the label means anywhere this object is shown as text displays
            /// FrequencyLabel.
            /// </summary>
            public override string ToString()
            {
                return FrequencyLabel;
            }
        }

        public string GetText;
        public PopUpHealthReminder()
        {
            InitializeComponent();
        }

        private void picker_CancelButtonClicked_1(object sender, EventArgs e)
        {
            if (!(this.BindingContext is PopUpHealthReminderViewModel viewModel))
            {
                return;
            }
            viewModel.CancelPressed.Execute(null);
        }

        private void picker_SelectionChanged(object sender, PickerSelectionChangedEventArgs e)
        {
            if (!(this.BindingContext is PopUpHealthReminderViewModel viewModel))
            {
                return;
            }
            var picker = (Picker)sender;
            // A SelectedIndex of -1 means nothing is selected, so SelectedArea keeps its previous
            // value.
            if (picker.SelectedIndex != -1)
            {
                var selectedArea = picker.SelectedItem;
                viewModel.SelectedArea = selectedArea;
            }
        }

        private async void picker_OkButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Helper.AppCenterHelper.AddTrackEvent("OK button pressed of Picker from Health Reminder Popup");
                var picker = (Picker)sender;
                if (!(this.BindingContext is PopUpHealthReminderViewModel viewModel))
                {
                    return;
                }
                viewModel.OkPressed.Execute(null);

                // The selected item is expected to be a collection with one entry per picker
                // column; any other type gives null here.
                var frequency = picker.SelectedItem as ObservableCollection<Object>;

                var bindingContext = this.picker.BindingContext;

                string FrequencyText = null;
                // Starting at 1 skips the first entry: with three entries, the text is the second
                // and third, each followed by two spaces.
                for (int i = 1; i < frequency.Count; i++)
                {
                    FrequencyText += frequency[i]?.ToString() + "  ";
                }

                GetText = FrequencyText.ToString();

                await viewModel.popupNavigation.GoBackAsync(new Prism.Navigation.NavigationParameters()
                {
                    { "Frequency", frequency }
                });
            }
            catch (Exception Ex)
            {
                // Any exception from reading the selection or from navigating ends up here and is
                // reported, so it does not escape the async void handler.
                Helper.AppCenterHelper.TrackCrashes(Ex, nameof(PopUpHealthReminder), nameof(picker_OkButtonClicked));
            }
        }
    }
}
