using Fendavo.Mobile.Views.Dashboard;
using Microsoft.Extensions.DependencyInjection;
using Prism.Navigation;

namespace Fendavo.Tests
{
    /// <summary>J37 friends (a friend's profile and growth book) and J38's bottom-bar web pages and wallet.</summary>
    public class FriendsTests : IClassFixture<AppFixture>
    {
        const string Email = "friends@example.org";
        private readonly AppFixture app;

        public FriendsTests(AppFixture app) => this.app = app;

        /// <summary>The dashboard of the class's account (signed in at the first call).</summary>
        private string Home()
        {
            if (!app.Screen().Contains("[LanguageSelection]"))
                return Go("/NavigationPage/Dashboard");
            app.Server.Grant(Email, "Friends");
            return app.ToDashboard(Email);
        }

        private string Go(string uri, INavigationParameters parameters = null) =>
            app.Do(_ => app.Phone.MauiApp.Services.GetRequiredService<INavigationService>().NavigateAsync(uri, parameters));

        private static void Sees(string screen, params string[] texts)
        {
            foreach (var text in texts)
                Assert.True(screen.Contains(text), $"'{text}' not on the screen:\n{screen}");
        }

        /// <summary>The view model of the page on top (on the phone's UI thread, as app.Do runs).</summary>
        private T Vm<T>() => (T)PhoneHost.Screen.Top(app.Phone.Window).BindingContext;

        [Fact]
        public void J38_TheBottomBarOpensTheFeedsAndEmojiBlastPages()
        {
            Home();
            var screen = app.Do(_ => Vm<DashboardViewModel>().bottomNavigationBarViewModel.FeedCommand.Execute(null));
            Sees(screen, "[FeedsWebView]", app.Server.BaseUrl + "web/feed/#?tokenId=", "&accountId=");
            Sees(app.Web(app.Server.BaseUrl + "web/feed/#/goToNewPage?genericUrl=https://news.example/feed/post/7"), "[FeedsWebView]", "[WebView https://news.example/feed/post/7]");

            Home();
            screen = app.Do(_ => Vm<DashboardViewModel>().bottomNavigationBarViewModel.ChatCommand.Execute(null));
            Sees(screen, "[EBPage]", app.Server.BaseUrl + "web/emojiblast/#?tokenId=", "&accountId=");
            Sees(app.Web(app.Server.BaseUrl + "web/emojiblast/#/goToNewPage?genericUrl=https://blast.example/post/9"), "[EBPage]", "[WebView https://blast.example/post/9]");
        }

        [Fact]
        public void J38_TheWalletOpensItsListAndGoesBackOrToTheWalletApp()
        {
            Home();
            var screen = Go("WalletPage");
            Sees(screen, "[WalletPage]", app.Server.BaseUrl + "web/walletmanagement/walletList/?lang=", "&tokenId=", "&accountId=");
            app.Web(app.Server.BaseUrl + "web/walletmanagement/#/home");
            Assert.Contains(app.Phone.Opened, o => o.StartsWith("io.metamask:///?tokenId=") && o.Contains("&url=walletmanagement"));
            Sees(app.Web(app.Server.BaseUrl + "web/walletmanagement/#/goBack"), "[Dashboard]");
        }
    }
}
