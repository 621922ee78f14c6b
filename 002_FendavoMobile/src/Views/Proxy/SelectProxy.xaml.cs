/*
 * Code-behind whose constructor builds the view declared in compiled XAML.
 */
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.ListView;

namespace Fendavo.Mobile.Views.Proxy;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SelectProxy
{
	public SelectProxy()
    {
        // Creates the XAML-declared elements, which don't exist until this runs.
        InitializeComponent();
    }
}
