using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace Fendavo.Tests
{
    /// <summary>Every page the program registers for navigation can be made with its view model, as the navigation makes it.</summary>
    public class PagesTests : IClassFixture<AppFixture>
    {
        private readonly AppFixture app;

        public PagesTests(AppFixture app) => this.app = app;

        [Fact]
        public void EveryRegisteredPageIsMadeWithItsViewModel()
        {
            app.ToDashboard("pages@example.org");
            var services = app.Phone.MauiApp.Services;
            var registryType = typeof(Prism.Navigation.INavigationService).Assembly.GetType("Prism.Navigation.NavigationRegistry");
            var pages = (System.Collections.IDictionary)registryType.GetField("_pages", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(services.GetRequiredService(registryType));
            Assert.True(pages.Count >= 118);

            var failures = new List<string>();
            foreach (System.Collections.DictionaryEntry entry in pages)
            {
                var (view, viewModel) = ((Type, Type))entry.Value;
                // The app makes this one itself with the URL to retry (HybridWebView), never by its name.
                if ((string)entry.Key == "NoInternetConnectionPage")
                    continue;
                try
                {
                    app.Phone.Run(() =>
                    {
                        var page = (Page)ActivatorUtilities.GetServiceOrCreateInstance(services, view);
                        page.BindingContext ??= ActivatorUtilities.GetServiceOrCreateInstance(services, viewModel);
                        return Task.CompletedTask;
                    });
                }
                catch (Exception ex)
                {
                    failures.Add($"{entry.Key}: {ex.GetBaseException().Message}");
                }
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
