/*
 * Page that receives its view model through the constructor and handles switch toggle events by
 * reading the toggled switch's own binding context.
 */
using CommunityToolkit.Maui.Alerts;
using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.MyFamily.MemberDetails
{
    public partial class MemberAccessDetails : CustomPageNew
    {
        public MemberAccessDetails( MemberAccessDetailsViewModel memberAccessDetailsViewModel)
        {
            InitializeComponent();
            BindingContext = memberAccessDetailsViewModel;
            Components.BottomNavigationBar.NavigateBindingContext.MemberAccessDetails(this, BNB);

        }
        public void OnToggledEvent(object sender, System.EventArgs args)
        {
            // The direct cast throws if anything other than a Switch raises this event.
            var _object = (Switch)sender;
            // Returns early when the page's binding context is missing or is not a
            // MemberAccessDetailsViewModel.
            if ((BindingContext as MemberAccessDetailsViewModel) == null)
                return;
            var memberAccessDetailsItemViewModel = _object.BindingContext;
        }
    }
}
