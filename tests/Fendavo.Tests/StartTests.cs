namespace Fendavo.Tests
{
    /// <summary>The first start, choosing the language, signing in and reaching the dashboard.</summary>
    public class StartTests : IClassFixture<AppFixture>
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app) => this.app = app;

        [Fact]
        public void FirstStartChoosesTheLanguageThenSignsInToTheDashboard()
        {
            var screen = app.Screen();
            // This class has its own fixture, so the app is still at its first start.
            Assert.Contains("[LanguageSelection]", screen);
            Assert.Contains("German, Deutsch", screen);

            app.Pick("German, Deutsch");
            screen = app.Tap("arrow_right.png");
            Assert.Contains("[ChangeLanguageWebview]", screen);
            Assert.Contains("lang=de", screen);
            Assert.Equal("de-DE", Preferences.Get("LanguageCulture", ""));

            // Set before the page's LoginTapped route, which signs in as this account.
            AppFixture.SignsIn("ada@example.org");
            screen = app.Web(app.Server.BaseUrl + "web/key-features/#/LoginTapped");
            Assert.Contains("[Dashboard]", screen);
        }
    }
}
