// Stands in for Syncfusion.Licensing.SyncfusionLicenseProvider: takes the key the app registers; the stand-in controls need no licence.
namespace Syncfusion.Licensing;

public static class SyncfusionLicenseProvider
{
    public static void RegisterLicense(string licenseKey)
    {
    }
}
