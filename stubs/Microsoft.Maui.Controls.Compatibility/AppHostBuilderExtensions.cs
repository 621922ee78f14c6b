// Stand-in for Microsoft.Maui.Controls.Compatibility (not served): UseMauiCompatibility turns on the compatibility
// layouts of Microsoft.Maui.Controls (RelativeLayout & co.), which refuse to be made until it is called.
using System.Reflection;

namespace Microsoft.Maui.Controls.Compatibility.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder)
        {
            typeof(Application).Assembly.GetTypes().FirstOrDefault(t => t.Name == "CompatibilityCheck")?
                .GetMethod("UseCompatibility", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(null, null);
            return builder;
        }
    }
}
