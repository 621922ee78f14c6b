/*
 * Moves back toward the dashboard by popping whichever modal or navigation stack still has pages,
 * and resets navigation through Prism only when none does.
 */
using System;
using System.Linq;
using Microsoft.Maui.Graphics;
using Fendavo.Mobile.Extensions;
using Fendavo.Mobile.Models;
using Prism.Navigation;
using Syncfusion.Maui.TabView;
using Color = Microsoft.Maui.Graphics.Color;
using Prism.Services;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;
using Syncfusion.Maui.Picker;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class SelectRecordType
{   
    public async void NavigateToDashboard()
    {
        // This is null when no NavigationPage modal is open, which skips the three modal branches.
        var modal = Navigation?.ModalStack?.FirstOrDefault(x => x is NavigationPage);
        var stackPage = Navigation?.NavigationStack?.FirstOrDefault();
        
        if(modal is not null && modal.Navigation.NavigationStack.Count > 1)
        {
            await modal.Navigation.PopAsync();
        }
        else if(modal?.Navigation?.NavigationStack?.Count == 1 && modal?.Navigation?.NavigationStack?.LastOrDefault() == this.ParentPage())
        {
            // The modal holds only the page returned by ParentPage(), so the whole modal is
            // closed.
            await Navigation.PopModalAsync();
        }
        else if(modal?.Navigation?.NavigationStack?.Count  > 0)
        {
            await Navigation.PopAsync();
        }
        else if(stackPage != null && stackPage.Navigation.NavigationStack.Count > 1)
        {
            await stackPage.Navigation.PopAsync();
        }
        else
        {
            // The absolute URI makes Prism replace the stack with NavigationPage, LoadingPage,
            // Dashboard rather than push onto it.
            await _navigationService.NavigateAsync($"myapp:///NavigationPage/LoadingPage/Dashboard");
        }
    }
}
