// Stands in for the Syncfusion.Maui.Core.Internals namespace, which 002 only imports.
namespace Syncfusion.Maui.Core.Internals;

/// <summary>Keeps the namespace present; the app uses nothing from it.</summary>
public static class CoreInternals
{
}
