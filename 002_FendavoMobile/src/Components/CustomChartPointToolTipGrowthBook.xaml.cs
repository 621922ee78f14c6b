/*
 * Content view that loads its XAML layout when constructed and offers a tap command.
 */
using System.Windows.Input;

namespace Fendavo.Mobile.Components;

public partial class CustomChartPointToolTipGrowthBook : ContentView
{
	public CustomChartPointToolTipGrowthBook()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Each read of this property builds a new Command instance.
    /// </summary>
    public ICommand TapCommand => new Command(() => {
       
    });
}
