using Fendavo.Mobile.Components;
using Fendavo.Mobile.ViewModels.HealthParameters;
using Prism.Navigation;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.PdfViewer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Mopups.Pages;
using Fendavo.Mobile.Helpers;
using Fendavo.Mobile.Resources.Languages;
using Fendavo.Mobile.Components.Legacy;
using Fendavo.Mobile.Components.PopUpContentPages;
using Layout = Microsoft.Maui.Controls.Layout;
using View = Microsoft.Maui.Controls.View;
using Fendavo.Mobile.Properties;
namespace Fendavo.Mobile.Views.HealthParameters;



[XamlFilePath("Views\\HealthParameters\\HealthParametersList.xaml")]
public partial class HealthParametersList : Fendavo.Mobile.Components.CustomPageNew
{
	
}
