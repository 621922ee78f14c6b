using Microsoft.Extensions.DependencyInjection;

namespace Fendavo.Tests
{
    /// <summary>Every page and view model the program registers for navigation can be made, as the navigation makes them.</summary>
    public class PagesTests : IClassFixture<AppFixture>
    {
        private readonly AppFixture app;

        public PagesTests(AppFixture app) => this.app = app;

        [Fact]
        public void EveryRegisteredPageAndViewModelIsMade()
        {
            app.Home("pages@example.org");
            var services = app.Phone.MauiApp.Services;
            // The program's registrations: the app's pages and view models its container was given.
            var registered = services.GetRequiredService<IServiceProviderIsService>();
            var types = typeof(Fendavo.Mobile.MauiProgram).Assembly.GetTypes().Where(t => !t.IsAbstract && registered.IsService(t)).ToList();
            var pages = types.Where(t => t.IsSubclassOf(typeof(Page))).ToList();
            var viewModels = types.Where(t => t.Name.Contains("ViewMo") && !pages.Contains(t)).ToList();
            Assert.True(pages.Count >= 118, $"{pages.Count} pages");

            var failures = new List<string>();
            // The app makes NoInternetConnectionPage itself with the URL to retry (HybridWebView), never by its name.
            foreach (var type in pages.Concat(viewModels).Where(t => !t.Name.StartsWith("NoInternetConnectionPage")))
            {
                try
                {
                    app.Phone.Run(() => Task.FromResult(services.GetRequiredService(type)));
                }
                catch (Exception ex)
                {
                    failures.Add($"{type.Name}: {ex.GetBaseException().Message}");
                }
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
