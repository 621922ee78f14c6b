// Stands in for Syncfusion.Maui.Core.Hosting: the builder extension that registers the Syncfusion controls.
using Microsoft.Maui.Hosting;

namespace Syncfusion.Maui.Core.Hosting;

public static class AppHostBuilderExtensions
{
    /// <summary>The stand-in controls need no handlers, so nothing is registered.</summary>
    public static MauiAppBuilder ConfigureSyncfusionCore(this MauiAppBuilder builder) => builder;
}
