// Stands in for the Syncfusion.Maui.DataSource and Syncfusion.DataSource.Extensions namespaces, which 002 only imports.
namespace Syncfusion.Maui.DataSource
{
    /// <summary>Keeps the namespace present; the app uses nothing from it.</summary>
    public static class DataSourceNamespace
    {
    }
}

namespace Syncfusion.DataSource.Extensions
{
    /// <summary>Keeps the namespace present; holds no extension methods, so none joins the app's LINQ calls.</summary>
    public static class DataSourceExtensionsNamespace
    {
    }
}
