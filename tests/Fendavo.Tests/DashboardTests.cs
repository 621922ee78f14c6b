/*
 * Drives the app end to end through a shared AppFixture: each test signs in, taps labels or loads
 * web addresses, and then checks three things. These are the text dump of the current screen (page
 * names in brackets, labels and values in quotes), the fake server's account documents, and the
 * phone's Preferences. xUnit creates one fixture per test class, so DashboardTests share one phone
 * and server, and each test first calls Home or SignIn to get its starting point.
 * BlockedAccountTests gets a separate fixture, so its minor's consent popup cannot leave a stuck
 * screen behind for the dashboard tests.
 */
using System.Text.Json.Nodes;
using Fendavo.Mobile.Views.Dashboard;
using Microsoft.Maui.Networking;

namespace Fendavo.Tests
{
    /// <summary>
    /// On one phone: onboarding, forced update and no internet, the dashboard and its deep links, the menu
    /// toggles and logging out. Each test signs in whom it needs.
    /// </summary>
    public class DashboardTests : IClassFixture<AppFixture>
    {
        /// <summary>
        /// The same fixture instance is handed to every test of the class, so server accounts,
        /// preferences and the open page carry over from one test to the next.
        /// </summary>
        private readonly AppFixture app;

        public DashboardTests(AppFixture app) => this.app = app;

        /// <summary>The dashboard of ada.</summary>
        private string Home() => app.Home("ada@example.org");

        /// <summary>Flips a switch of the dashboard's menu by its label (the menu opened first).</summary>
        private string Toggle(string label)
        {
            // A label that appears quoted in the screen dump means the menu is already open;
            // otherwise the hamburger icon is tapped first so the switch is on screen.
            if (!app.Screen().Contains($"\"{label}\""))
                app.Tap("hamburgericonblack.png");
            return app.Tap(label);
        }

        [Fact]
        public void NewUserFinishesOnboardingOnTheDashboard()
        {
            // A new user lands on the onboarding web page rather than the dashboard; its address
            // must carry the account id, the session token, the language and the sex.
            var screen = app.SignIn("nia@example.org", newUser: true);
            var nia = app.Server.AccountOf("nia@example.org");
            Assert.StartsWith("[OnboardingWebPage]", screen);
            Assert.Contains("web/onboarding/#/?accountId=" + nia.Id + "&tokenId=ey", screen);
            Assert.Contains("&lang=en-US&", screen);
            Assert.Contains("&sex=female", screen);

            // Loading the goToDashboard address in the web view is the onboarding page's way of
            // handing control back to the app.
            screen = app.Web(app.Server.BaseUrl + "web/onboarding/#/goToDashboard");
            Assert.StartsWith("[Dashboard]", screen);
            Assert.Contains("Welcome, nia", screen);
            // The default of true makes a missing key fail the check, so only a stored false
            // passes.
            Assert.False(Preferences.Get("IsOnboardingScreen", true));
            lock (nia) Assert.Equal("en-US", Backend.J.S(nia.Doc("language"), "languageCode"));
        }

        [Fact]
        public void OldVersionShowsForceUpdateAndTheStoreOpens()
        {
            // Raising the server's minimum Android version to 2.0 makes the app's version too old.
            // The finally block puts it back to 1.0 so later tests on the shared fixture are not
            // sent to the update page.
            app.Server.SetMinimumVersion("Android", "2.0");
            try
            {
                var screen = app.SignIn("otto@example.org");
                Assert.StartsWith("[ForceUpdatePage]", screen);
                app.Tap("Updatenow");
                // Tapping update opens the Play Store listing, but the app stays on the
                // force-update page because it cannot be dismissed.
                Assert.Contains(app.Phone.Opened, o => o.Contains("play.google.com/store/apps/details?id=com.Fendavo"));
                Assert.StartsWith("[ForceUpdatePage]", app.Screen());
            }
            finally
            {
                app.Server.SetMinimumVersion("Android", "1.0");
            }
        }

        [Fact]
        public void LostConnectionShowsNoInternetPageAndTryAgainReturns()
        {
            Home();
            Assert.StartsWith("[RemindersWebView]", app.Tap("Reminders"));
            // The network is cut from inside Do, so the returned screen is the one after the app
            // reacts to the change.
            var screen = app.Do(_ => app.Phone.Network.Set(NetworkAccess.None));
            Assert.StartsWith("[NoInternetConnectionPage]", screen);
            // Retrying while still offline keeps the no-internet page; only after access is
            // restored does the retry return to the reminders page it covered.
            screen = app.Tap("Tryagain");
            Assert.StartsWith("[NoInternetConnectionPage]", screen);
            app.Phone.Network.Set(NetworkAccess.Internet);
            screen = app.Tap("Tryagain");
            Assert.StartsWith("[RemindersWebView]", screen);

            // The page that was left covers nothing more: the dashboard's own web view has no address to retry.
            app.Do(w => PhoneHost.Screen.Back(w).Wait(0));
            // The connection is restored straight away, before the check, so the shared phone
            // stays online even if the check fails. The dashboard is still on screen, showing no
            // no-internet page was pushed over it.
            screen = app.Do(_ => app.Phone.Network.Set(NetworkAccess.None));
            app.Phone.Network.Set(NetworkAccess.Internet);
            Assert.StartsWith("[Dashboard]", screen);
        }

        [Fact]
        public void DashboardShowsWelcomeCarouselTileViewAndBadges()
        {
            var screen = Home();
            var ada = app.Server.AccountOf("ada@example.org");
            Assert.Contains("Welcome, ada", screen);
            Assert.Contains("[Button 'Reminders']", screen);
            Assert.Contains("[Button 'Records']", screen);
            Assert.Contains("web/dashboard/#/dashboard?tokenId=", screen);
            Assert.Contains("accountId=" + ada.Id, screen);

            // A vital-sign tile opens its graph; left with the phone's back, another tile then opens its own.
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=weight"), "[GraphViewPage]", "observationId=weight&");
            AppFixture.Sees(app.Do(w => PhoneHost.Screen.Back(w).Wait(0)), "[Dashboard]");
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=bloodPressure"), "[GraphViewPage]", "observationId=bloodPressure&");

            // The server account is locked while its lists are changed, as it is at every server
            // read in these tests.
            lock (ada)
            {
                ada.Add("feeds", new JsonObject { ["read"] = false }, ada.Id);
                ada.Add("emojiblasts", new JsonObject { ["read"] = false }, ada.Id);
                ada.Add("emojiblasts", new JsonObject { ["read"] = false }, ada.Id);
            }
            // The deep link reloads the dashboard, which recounts the unread items just added.
            screen = app.Link("halzaprod://Dashboard");
            // Two unread emoji blasts on the emoji blast icon; the unread feed is a red dot without text.
            Assert.Contains("\"2\"", screen.Substring(screen.IndexOf("IconEmojiBlast"), screen.IndexOf("IconHome") - screen.IndexOf("IconEmojiBlast")));
            Assert.Equal("#F25F5F", app.Vm<DashboardViewModel>().bottomNavigationBarViewModel.FeedBackgroudColor);
        }

        [Fact]
        public void DeepLinkOpensThePageItNames()
        {
            Home();
            var screen = app.Link("halzaprod://Help");
            Assert.StartsWith("[Help]", screen);
            // After the deep link is handled, NavigateUrl is stored empty; the default "x" makes a
            // missing key fail.
            Assert.Equal("", Preferences.Get("NavigateUrl", "x"));
        }

        [Fact]
        public void FreeAccountTogglesShowTheSubscriptionPopupsAndQrmeIsKept()
        {
            Home();
            var ada = app.Server.AccountOf("ada@example.org");
            // On a free account, switching IVF on shows its subscription page instead and leaves
            // IVFAuthen false.
            var screen = Toggle("IsIVF");
            Assert.StartsWith("[IVFSubscriptionPage]", screen);
            Assert.False(Preferences.Get("IVFAuthen", true));

            // Home is called again because the subscription page has replaced the dashboard.
            Home();
            screen = Toggle("Pregnancyfeature");
            Assert.StartsWith("[PregnancySubscriptionPage]", screen);
            Assert.False(Preferences.Get("PregnancyAuthen", true));

            Home();
            Toggle("QRText");
            // The QR switch is saved on the server in the account's "qrme:<id>" document: the
            // first tap sets ShowQrme to true and the second sets it back to false.
            lock (ada) Assert.True(Backend.J.B(ada.Doc("qrme:" + ada.Id), "ShowQrme"));
            Toggle("QRText");
            lock (ada) Assert.False(Backend.J.B(ada.Doc("qrme:" + ada.Id), "ShowQrme"));
        }

        [Fact]
        public void FreeAccountMeetsTheFamilyAndFriendsGates()
        {
            Home();
            app.Tap("hamburgericonblack.png");
            Assert.StartsWith("[FamilySubscriptionPage]", app.Tap("FamilyRole3"));

            // The scanner is not even in the menu.
            Home();
            // Opening the menu returns its screen, and on a free account that screen has no
            // device-scanner entry.
            Assert.DoesNotContain("Connectdevice", app.Tap("hamburgericonblack.png"));

            Home();
            app.Tap("IconFriends");
            // The friends icon asks for an upgrade in a dialog; answering Cancel and letting the
            // phone settle leaves the dashboard in place.
            Assert.Contains(app.Phone.Dialogs, d => d.Message == "YouNeedToUpgradeYourSubscription");
            app.Phone.Answer("Cancel");
            app.Phone.Settle();
            Assert.StartsWith("[Dashboard]", app.Screen());
        }

        [Fact]
        public void PaidTogglesRebuildTheCarouselThenLogoutClearsTheSession()
        {
            // The grants are made before signing in so the session starts with both features.
            app.Server.Grant("pia@example.org", "IVF");
            app.Server.Grant("pia@example.org", "Pregnancy");
            app.SignIn("pia@example.org");

            var screen = Toggle("IsIVF");
            Assert.True(Preferences.Get("IVFAuthen", false));
            Assert.Contains("[Button 'IVF']", screen);
            // IVF and Pregnancy are exclusive: switching Pregnancy on switches IVFAuthen off and
            // replaces the IVF carousel button with the Pregnancy one.
            screen = Toggle("Pregnancyfeature");
            Assert.True(Preferences.Get("PregnancyAuthen", false));
            Assert.False(Preferences.Get("IVFAuthen", true));
            Assert.Contains("[Button 'Pregnancy']", screen);
            Assert.DoesNotContain("[Button 'IVF']", screen);

            // Signing in as another user logs pia out. PregnancyAuthen is reset, the new email is
            // stored, and exactly one logout is recorded on pia's account.
            screen = app.SignIn("quinn@example.org");
            Assert.StartsWith("[Dashboard]", screen);
            Assert.Contains("Welcome, quinn", screen);
            Assert.False(Preferences.Get("PregnancyAuthen", true));
            Assert.Equal("quinn@example.org", Preferences.Get("FendavoUserEmail", ""));
            var pia = app.Server.AccountOf("pia@example.org");
            lock (pia) Assert.Single(pia.List("logouts"));
        }
    }

    /// <summary>The blocked account on a phone of its own (it ends on the guardian's consent, which a minor can't leave).</summary>
    public class BlockedAccountTests : IClassFixture<AppFixture>
    {
        private readonly AppFixture app;

        public BlockedAccountTests(AppFixture app) => this.app = app;

        [Fact]
        public void BlockedAccountResendsVerificationThenMinorAsksForGuardian()
        {
            // A blocked account gets the confirmation popup at sign-in instead of the dashboard.
            app.Server.SetBlocked("bo@example.org", true);
            var screen = app.SignIn("bo@example.org");
            Assert.StartsWith("[ConfirmationPopup]", screen);
            var bo = app.Server.AccountOf("bo@example.org");
            AppFixture.Sees(app.Tap("ResendVerificationEmail"), "VerificationEmailSentTitle");
            // Exactly one email is recorded on the account, and it is a verification email.
            lock (bo) Assert.Equal("verification", Backend.J.S(bo.List("emails").Single(), "kind"));

            // A birth date fifteen years ago makes kim a minor, so the consent popup follows the
            // tutorial.
            app.Server.SetBirthDate("kim@example.org", DateTime.Today.AddYears(-15));
            AppFixture.SignsIn("kim@example.org");
            screen = app.Tap("TutorialGotIt");
            Assert.StartsWith("[ConsentPopUp]", screen);
            // Sending with the field empty shows the required-email error.
            AppFixture.Sees(app.Tap("ResendAuthorizationEmail"), "\"ErrorMessageEmailRequired\"");
            // The minor's own address is refused.
            app.Type("EnterParentGuardiansEmail", "kim@example.org");
            // Sending the minor's own address keeps the popup with its email field instead of
            // moving on to the sent popup.
            Assert.Contains("\"EnterParentGuardiansEmail\"", app.Tap("ResendAuthorizationEmail"));
            app.Type("EnterParentGuardiansEmail", "parent@example.org");
            screen = app.Tap("ResendAuthorizationEmail");
            Assert.StartsWith("[AuthorizationEmailSentPopUp]", screen);
            var kim = app.Server.AccountOf("kim@example.org");
            // Only one email is recorded for kim, and it goes to the guardian's address.
            lock (kim) Assert.Equal("parent@example.org", Backend.J.S(kim.List("emails").Single(), "to"));
        }
    }
}
