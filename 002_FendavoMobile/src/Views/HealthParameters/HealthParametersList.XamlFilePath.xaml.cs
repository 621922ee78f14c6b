using Fendavo.Mobile.Components;
using Prism.Navigation;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.PdfViewer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Mopups.Pages;
using Layout = Microsoft.Maui.Controls.Layout;
using View = Microsoft.Maui.Controls.View;
namespace Fendavo.Mobile.Views.HealthParameters;



[XamlFilePath("Views\\HealthParameters\\HealthParametersList.xaml")]
public partial class HealthParametersList : Fendavo.Mobile.Components.CustomPageNew
{
	
}
