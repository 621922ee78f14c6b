namespace LocalStorage.Module
{
    /// <summary>
    /// Builds the app host with no services, fonts or handlers registered beyond the defaults.
    /// </summary>
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            return builder.Build();
        }
    }
}
