/*
 * Checks friends and the bottom-bar pages on one shared fixture and one account, with each test
 * starting from that account's dashboard. Web pages talk back to the app through addresses loaded
 * into their web views, such as goProfile, goToNewPage and goBack, and each address has to open
 * the matching app page.
 */
using Fendavo.Mobile.Views.Dashboard;
using Microsoft.Extensions.DependencyInjection;
using Prism.Navigation;

namespace Fendavo.Tests
{
    /// <summary>Friends (a friend's profile and growth book) and the bottom-bar web pages and wallet.</summary>
    public class FriendsTests : IClassFixture<AppFixture>
    {
        const string Email = "friends@example.org";
        private readonly AppFixture app;

        public FriendsTests(AppFixture app) => this.app = app;

        /// <summary>The dashboard of the class's account.</summary>
        private string Home() => app.Home(Email, "Friends");

        [Fact]
        public void AFriendsProfileAndGrowthBookShowTheFriendsWeight()
        {
            Home();
            // The friend signs in elsewhere and saves a weight on the vital-sign page (with the token its app gives the page).
            var friend = app.Elsewhere("fiona@example.org", "Fiona Friend", "observation/observations/weight/records?accountId={id}",
                "{\"observationRecords\":[{\"effectiveDateTime\":\"2024-05-01T08:00:00Z\",\"components\":[{\"observationCode\":\"weight\",\"quantities\":[{\"value\":64.2,\"unit\":\"kg\"}]}]}]}");
            // Befriend links the class's account to the friend's id, so the friend's data becomes
            // visible to it.
            app.Server.Befriend(Email, friend);

            // The friends page's "goProfile" link opens the friend's profile.
            var screen = app.Tap("IconFriends");
            AppFixture.Sees(screen, "[FriendsAndCircleWebPage]");
            // The friend's id in the goProfile address selects whose profile opens; it shows the
            // weight the friend saved elsewhere, with its unit and date.
            screen = app.Web(app.Server.BaseUrl + "web/friends/#/goProfile?id=" + friend);
            AppFixture.Sees(screen, "[FriendProfile]", "Fiona Friend", "Weight", "64.2 kg", "1 May", "2024");

            // The friend's weight, a point of the growth chart.
            AppFixture.Sees(app.Tap("GrowthBook"), "[FriendGrowthBook]", "\"kg\"", "<SfCartesianChart> series 'Weight': ", "=64.2");
        }

        [Fact]
        public void TheBottomBarOpensTheFeedsAndEmojiBlastPages()
        {
            Home();
            var screen = app.Tap("IconFeed");
            // The feed page is loaded with the session token and account id in its address.
            AppFixture.Sees(screen, "[FeedsWebView]", app.Server.BaseUrl + "web/feed/#?tokenId=", "&accountId=");
            // A goToNewPage address opens its genericUrl in a web view inside the feed page; the
            // emoji-blast page does the same below.
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/feed/#/goToNewPage?genericUrl=https://news.example/feed/post/7"), "[FeedsWebView]", "[WebView https://news.example/feed/post/7]");

            Home();
            screen = app.Tap("IconEmojiBlast");
            AppFixture.Sees(screen, "[EBPage]", app.Server.BaseUrl + "web/emojiblast/#?tokenId=", "&accountId=");
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/emojiblast/#/goToNewPage?genericUrl=https://blast.example/post/9"), "[EBPage]", "[WebView https://blast.example/post/9]");
        }

        [Fact]
        public void TheWalletOpensItsListAndGoesBackOrToTheWalletApp()
        {
            Home();
            var screen = app.Go("WalletPage");
            // The wallet list page gets the language, the token and the account id in its address.
            AppFixture.Sees(screen, "[WalletPage]", app.Server.BaseUrl + "web/walletmanagement/walletList/?lang=", "&tokenId=", "&accountId=");
            app.Web(app.Server.BaseUrl + "web/walletmanagement/#/home");
            // The home address hands off to the MetaMask app, passing the token and the
            // walletmanagement url.
            Assert.Contains(app.Phone.Opened, o => o.StartsWith("io.metamask:///?tokenId=") && o.Contains("&url=walletmanagement"));
            // goBack from the wallet returns to the dashboard.
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/walletmanagement/#/goBack"), "[Dashboard]");
        }
    }
}
