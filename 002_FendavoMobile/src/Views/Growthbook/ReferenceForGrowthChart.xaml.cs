/*
 * Code-behind whose constructor only builds the content declared in its XAML.
 */
using Microsoft.Maui.Controls;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Growthbook;

public partial class ReferenceForGrowthChart : CustomPageNew
{
	public ReferenceForGrowthChart()
	{
		// Must run before any named XAML element is used.
		InitializeComponent();
	}
}
