// Stands in for the Syncfusion.Maui.TabView assembly's XAML namespace mapping (http://schemas.syncfusion.com/maui).
using Microsoft.Maui.Controls;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/maui", "Syncfusion.Maui.TabView")]
