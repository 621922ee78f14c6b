/*
 * Builds a modal picker for a list-box form field: a half-opaque black overlay with a centered
 * rounded card holding the item list and Cancel and OK buttons. Each field item becomes a
 * FormListItem, pre-checked when the field's SelectedItems contains it, and is shown with a check
 * box for multi-select fields or a radio button otherwise. Taps and bindings change IsChecked, and
 * a property-change handler keeps at most one item checked in single-select mode while tracking it
 * as the list's current item. OK writes the choice back to SelectedItems, and both buttons end by
 * raising CloseRequested.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    internal class ListBoxFormFieldListDialog : Grid
    {
        internal event EventHandler<EventArgs>? CloseRequested;
        internal Command OKCommand;
        private ListBoxFormField listBoxField;
        private SfListView listView;
        private List<FormListItem> listSource;
        /// <summary>
        /// 80% of the viewer height, used as the upper limit for the list area's height.
        /// </summary>
        private double maximumDialogHeight;
        /// <summary>
        /// Height of each row's inner layout; the list itself sizes rows by ItemSize, which is 40.
        /// </summary>
        const int listItemHeight = 20;
        /// <summary>
        /// Used both as the card's corner radius and as its inner padding on every side.
        /// </summary>
        const int paddingValue = 24;


        internal ListBoxFormFieldListDialog(ListBoxFormField listBoxField, double viewerHeight)
        {
            this.listBoxField = listBoxField;
            maximumDialogHeight = viewerHeight * 0.8f;
            var backGrid = new Grid() { BackgroundColor = Colors.Black, Opacity = 0.5 };
            Children.Add(backGrid);
            var border = new Border() { HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, StrokeShape = new RoundRectangle() { CornerRadius = new CornerRadius(paddingValue) }, BackgroundColor = Color.FromArgb("#F3EDF7") };                 
            var contentGrid = new Grid() { Padding = (Thickness)paddingValue, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, WidthRequest = 300 };
            var listViewGrid = new Grid();
            listView = new SfListView()
            {
                SelectionBackground = Colors.Transparent
            };

            listView.ItemTapped += ListView_ItemTapped;


            listSource = new List<FormListItem>();
            // Items are wrapped in order, so listSource matches the field's Items index for index.
            // A duplicated string is checked in every copy, because Contains matches by value.
            for (var i = 0; i < listBoxField.Items.Count(); i++)
            {
                string item = listBoxField.Items[i];
                var isChecked = false;
                if (listBoxField.SelectedItems != null)
                {
                    isChecked = listBoxField.SelectedItems.Contains(item);
                }
                var listItem = new FormListItem(item, isChecked);
                // Subscribing to each item lets single-select mode clear the other items when one
                // becomes checked.
                listItem.PropertyChanged += FormListItem_PropertyChanged;
                listSource.Add(listItem);
            }

            listView.ItemsSource = listSource;

            listView.ItemSize = 40;


            listView.ItemTemplate = new DataTemplate((() =>
            {
                var listView = new ViewCell();
                var stackLayout = new HorizontalStackLayout() { Spacing = 1, HeightRequest = listItemHeight };
                var title = new Label() { TextColor = Colors.Black, LineBreakMode = LineBreakMode.NoWrap, VerticalTextAlignment = TextAlignment.Center };
                // The control type is picked from IsMultiSelect each time the template builds a
                // row. Both kinds bind IsChecked two-way, so a click on the control and a tap on
                // the row update the same FormListItem.
                if (listBoxField.IsMultiSelect)
                {
                    var checkBox = new CheckBox();
                    checkBox.SetBinding(CheckBox.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);
                    // Accessibility text is set when the row's binding context arrives, because
                    // the item is not known when the template builds the control.
                    checkBox.BindingContextChanged += CheckBox_BindingContextChanged;
                    stackLayout.Add(checkBox);
                }
                else
                {
                    var radioButton = new RadioButton();
                    radioButton.VerticalOptions = LayoutOptions.Center;
                    radioButton.BindingContextChanged += RadioButton_BindingContextChanged;
                    radioButton.SetBinding(RadioButton.IsCheckedProperty, "IsChecked", BindingMode.TwoWay);
                    stackLayout.Add(radioButton);
                }

                title.SetBinding(Label.TextProperty, "Title");  
                stackLayout.Add(title);
                
                listView.View = stackLayout;
                return listView;
            }));

            var buttonLayout = new HorizontalStackLayout() { HeightRequest = 40, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End };
            foreach (var item in CreateOptions())
            {
                item.HorizontalOptions = LayoutOptions.End;
                buttonLayout.Children.Add(item);
            }
            Grid.SetRow(buttonLayout, 1);
            // With ItemSize 40 and viewerHeight 1000 (limit 800), 5 items need 200, which is below
            // the limit, so the list gets 200. 30 items need 1200, so the list is held at 800.
            var initialListViewHeight = listBoxField.Items.Count() * listView.ItemSize;
            if (maximumDialogHeight > initialListViewHeight)
            {
                listViewGrid.HeightRequest = initialListViewHeight;
            }
            else
            {
                listViewGrid.HeightRequest = maximumDialogHeight;
            }

            Grid.SetRow(listViewGrid, 0);    
            contentGrid.AddRowDefinition(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
            contentGrid.AddRowDefinition(new RowDefinition() { Height = 40 });
            contentGrid.Children.Add(buttonLayout);
            listViewGrid.Children.Add(listView);
            contentGrid.Children.Add(listViewGrid);
            // Card height is the list height, plus 40 for the buttons, plus 24 of padding at top
            // and bottom; for 5 items that is 200 + 40 + 48 = 288.
            contentGrid.HeightRequest = listViewGrid.HeightRequest + buttonLayout.HeightRequest + paddingValue * 2;    
            border.Content = contentGrid;
            Children.Add(border);

            var viewerGesture = new TapGestureRecognizer();
            viewerGesture.Tapped += TapGestureRecognizer_Tapped;
            this.GestureRecognizers.Add(viewerGesture);
        }

        private void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
        {
        }
        private void RadioButton_BindingContextChanged(object? sender, EventArgs e)
        {
            if (sender is RadioButton radioButton && radioButton.BindingContext is FormListItem item)
            {
                radioButton.SetAccessibility(item.Title);
            }
        }

        private void CheckBox_BindingContextChanged(object? sender, EventArgs e)
        {
            if (sender is CheckBox checkBox && checkBox.BindingContext is FormListItem item)
            {
                checkBox.SetAccessibility(item.Title);
            }
        }

        private void FormListItem_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (sender is FormListItem listItem)
            {
                // Only an item becoming checked acts here. Unchecking the other items raises their
                // own change events, but since they are then unchecked, nothing cascades.
                if (listItem.IsChecked)
                {
                    if (listBoxField != null && !listBoxField.IsMultiSelect)
                    {
                        foreach (var item in listSource)
                        {
                            if (item != listItem)
                            {
                                item.IsChecked = false;
                            }
                            else
                            {
                                // The checked item becomes CurrentItem, which OK reads in
                                // single-select mode.
                                listView.CurrentItem = item;
                            }
                        }
                    }
                }
            }
        }

        private void ListView_ItemTapped(object? sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
        {
            var currentItem = (FormListItem)e.DataItem;
            if (listBoxField != null && listBoxField.IsMultiSelect)
            {
                // Multi-select toggles the tapped row. Single-select only ever checks it, so
                // tapping the chosen row again keeps it selected, while tapping another row lets
                // the property handler clear the rest.
                currentItem.IsChecked = !currentItem.IsChecked;
            }
            else
            {
                currentItem.IsChecked = true;
            }
        }

        private List<Button> CreateOptions()
        {
            var cancelButton = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Cancel"));
            cancelButton.Clicked += CancelButton_Clicked;
            var okButton = CreateTextButton(SfPdfViewerResources.GetLocalizedString("Ok"));
            // The command can always run.
            OKCommand = new Command(ExecuteOkCommand, () => true);
            okButton.Command = OKCommand;
            List<Button> buttons = new() { cancelButton, okButton };
            return buttons;
        }

        private void ExecuteOkCommand()
        {
            if (listBoxField == null)
            {
                Close();
                return;
            }
            // Multi-select collects the checked titles in list order, so with none checked the
            // field gets an empty collection.
            if (listBoxField.IsMultiSelect)
            {
                var list = new ObservableCollection<string>();
                foreach (var item in listSource)
                {
                    if (item.IsChecked)
                    {
                        list.Add(item.Title);
                    }
                }
                listBoxField.SelectedItems = list;
            }
            else
            {
                // Single-select reads CurrentItem rather than IsChecked; if no item was ever made
                // current, SelectedItems is left unchanged.
                if (listView.CurrentItem is FormListItem listItem)
                {
                    var list = new ObservableCollection<string>();
                    list.Add(listItem.Title);
                    listBoxField.SelectedItems = list;
                }
            }
            // Close runs on every path, after any write to SelectedItems.
            Close();
        }

        /// <summary>
        /// Cancel leaves SelectedItems untouched; checks made in the dialog are not written back.
        /// </summary>
        private void CancelButton_Clicked(object? sender, EventArgs e)
        {
            ResetButtonStyleOnClose(sender);
            Close();
        }

        protected void ResetButtonStyleOnClose(object? button)
        {
            // Only MaterialButton senders have their style reset; other senders are ignored.
            if (button != null && button is MaterialButton materialButton)
            {
                materialButton.ResetStyleOnDisappearing();
            }
        }

        private void Close()
        {
            // The dialog does not remove itself; it only raises CloseRequested.
            this.CloseRequested?.Invoke(this, EventArgs.Empty);
        }

        internal Button CreateTextButton(string text)
        {
            Button button = new MaterialTextButton() { Text = text, FontSize = 14, FontFamily = "Maui Material Assets" };
            return button;
        }
    }
}
