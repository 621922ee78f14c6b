/*
 * Code-behind for a XAML view whose markup is compiled at build time.
 */
using Fendavo.Mobile.Services;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Platform;

namespace Fendavo.Mobile.Views.Proxy;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class VerifyingPartyDetails
{
 public VerifyingPartyDetails()
 {
  // Builds the markup's elements; named controls are usable only after this.
  InitializeComponent();
 }
}
