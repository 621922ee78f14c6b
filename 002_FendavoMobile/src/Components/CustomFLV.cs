/*
 * Extends the flow list view with one bindable command property, ScrolledCommand, that XAML or
 * code can bind to. It defaults to null with two-way binding, and the class adds no other state or
 * behaviour.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using DLToolkit.Maui.Controls.FlowListView;
using System.Windows.Input;

namespace Fendavo.Mobile.Components
{
    public class CustomFLV : FlowListView
    {
        #region ScrolledCommand
        public ICommand ScrolledCommand
        {
            get
            {
                return (ICommand)GetValue(ScrolledCommandProperty);
            }
            set
            {
                // Assigning the command it already holds returns early, skipping SetValue and the
                // change notification.
                if (Equals(ScrolledCommand, value)) return;
                SetValue(ScrolledCommandProperty, value);
                OnPropertyChanged(nameof(ScrolledCommand));
            }
        }

        public static BindableProperty ScrolledCommandProperty =
            BindableProperty.Create(nameof(ScrolledCommand), typeof(ICommand), typeof(CustomFLV), default(ICommand), BindingMode.TwoWay);
        #endregion ScrolledCommand
        public CustomFLV()
        {
        }
    }
}
