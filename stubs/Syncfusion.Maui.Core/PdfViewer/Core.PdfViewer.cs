// Stands in for Syncfusion.Maui.Core's SfView (a layout the controls derive from), LicenseHelper,
// Helper.ViewUtils and Localization.LocalizationResourceAccessor, as the PDF viewer uses them.
using System.Globalization;
using System.Resources;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Core
{
    /// <summary>Base of the viewer and its outline pane: a layout that places children by their layout bounds.</summary>
    public partial class SfView : AbsoluteLayout
    {
    }

    internal static class LicenseHelper
    {
        /// <summary>The stand-in needs no licence key: nothing to validate.</summary>
        internal static void ValidateLicense(object control) { }
    }
}

namespace Syncfusion.Maui.Core.Helper
{
    internal static class ViewUtils
    {
        /// <summary>Re-rasterises a view for the zoom factor on the platform; views here are drawn as vectors, so nothing to redo.</summary>
        internal static void PreserveQualityOnZoom(View view, double zoomFactor) { }
    }
}

namespace Syncfusion.Maui.Core.Localization
{
    public class LocalizationResourceAccessor
    {
        /// <summary>Resources of the app that override the control's strings; null when the app gives none.</summary>
        public static ResourceManager ResourceManager { get; set; }

        public static CultureInfo Culture { get; set; }

        public static string GetString(string key) => ResourceManager?.GetString(key, Culture);

        /// <summary>Looks for the control's default resource in the loaded assemblies; none is shipped, so the built-in strings stay.</summary>
        public static void InitializeDefaultResource(string baseName)
        {
            if (ResourceManager != null)
                return;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!assembly.IsDynamic && assembly.GetManifestResourceNames().Contains(baseName + ".resources"))
                {
                    ResourceManager = new ResourceManager(baseName, assembly);
                    return;
                }
            }
        }
    }
}
