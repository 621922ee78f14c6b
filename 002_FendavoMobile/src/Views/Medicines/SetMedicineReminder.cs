/*
 * Builds in code the cell template for the page's reminder list, giving each item a separator
 * above a horizontal row: an alarm icon, a translated "remind me at" label, a time picker and a
 * tappable trash icon. The constructor hands the list a DataTemplate whose factory is
 * LoadDataTemplate, so every item gets its own freshly built cell. Each cell binds its time values
 * to the item itself and looks up to the enclosing page's binding context for the delete command.
 */
#pragma warning disable
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Prism.Behaviors;
using banditoth.MAUI.Multilanguage;
using System.Linq.Expressions;
using Microsoft.Maui.Graphics;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using System.Windows.Input;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Medicines {
    public partial class SetMedicineReminder : Fendavo.Mobile.Components.CustomPageNew {

        public SetMedicineReminder() {
            // This must run before the next line, because the markup setup is what assigns
            // remindersList; without it the assignment would hit a null field.
            InitializeComponent();
            // A time row: the alarm icon, "remind me at", the time picker and the trash icon.
            remindersList.ItemTemplate = new DataTemplate(new bat().LoadDataTemplate);
        }

        private sealed partial class bat {
            internal object LoadDataTemplate() {
                // The 40 left margin equals the row's 20 left padding plus the 20-wide alarm icon,
                // so the line starts where the icon ends.
                var separator = new BoxView {
                    Margin = new Thickness(40, 0, 0, 0),
                    Style = (Style)GetResource("SeparatorStyle")
                };

                var alarmIcon = new FontImageSource {
                    Glyph = (string)GetResource("IconAlarm"),
                    Color = (Color)GetResource("DefaultColor")
                };
                // The font family stays a dynamic resource that follows "FontIcons", while the
                // glyph and color above are read once when the cell is built.
                alarmIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");

                var alarmImage = new Image {
                    HeightRequest = 20,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 20,
                    Source = alarmIcon
                };

                var remindMeAtLabel = new Label {
                    Margin = new Thickness(5),
                    FontAttributes = FontAttributes.Bold,
                    Style = (Style)GetResource("LabelMediumStyle"),
                    VerticalOptions = LayoutOptions.Center
                };
                var translation = new TranslationExtension { Key = "RemindMeAt" };
                // The translation extension yields a binding, so the label's text comes from the
                // "RemindMeAt" key rather than a fixed string.
                remindMeAtLabel.SetBinding(Label.TextProperty, ((IMarkupExtension<BindingBase>)translation).ProvideValue(null));

                var timePicker = new CustomTimePicker {
                    AutomationId = "TimePicker",
                    HorizontalOptions = LayoutOptions.Start,
                    Style = (Style)GetResource("TimePickerStyle"),
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 80
                };
                // The item's ReminderTime value serves as the picker's display format, while
                // TimeOfDay is two-way so a picked time is written back to the item.
                timePicker.SetBinding(TimePicker.FormatProperty, new Binding("ReminderTime"));
                timePicker.SetBinding(TimePicker.TimeProperty, new Binding("TimeOfDay", BindingMode.TwoWay));

                var trashIcon = new FontImageSource {
                    Glyph = (string)GetResource("IconTrash"),
                    Color = (Color)GetResource("WarningColor")
                };
                trashIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");

                var deleteTap = new TapGestureRecognizer();
                // The cell's own binding context is the reminder item, so the command is found by
                // walking up to the SetMedicineReminder page and reading its binding context.
                deleteTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DeleteReminderCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(SetMedicineReminder))));
                // "." passes the whole item, telling the command which reminder to remove.
                deleteTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var deleteImage = new Image {
                    AutomationId = "DeleteReminderButton",
                    HeightRequest = 18,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 18,
                    Source = trashIcon
                };
                deleteImage.GestureRecognizers.Add(deleteTap);

                // Padding is 20 on the left and right and 17 on the top and bottom.
                var reminderRow = new StackLayout {
                    Padding = new Thickness(20, 17),
                    AutomationId = "RemindersStackLayout",
                    Orientation = StackOrientation.Horizontal
                };
                reminderRow.Children.Add(alarmImage);
                reminderRow.Children.Add(remindMeAtLabel);
                reminderRow.Children.Add(timePicker);
                reminderRow.Children.Add(deleteImage);

                var container = new StackLayout { Spacing = 0 };
                container.Children.Add(separator);
                container.Children.Add(reminderRow);

                return new ViewCell { View = container };
            }

            private static object GetResource(string key) {
                // Only application-level resources are searched; with no current application or a
                // missing key this returns null, and the casts at the call sites pass that null
                // on.
                return Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
            }
        }
    }
}
