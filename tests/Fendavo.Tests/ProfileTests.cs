using System.Net.Http.Headers;
using System.Text.Json.Nodes;
using Backend;

namespace Fendavo.Tests
{
    /// <summary>My profile and settings, language, conditions and allergies, organ donation, proxy,
    /// deleting my account, subscriptions and help, each from the dashboard's menu.</summary>
    public class ProfileTests : IClassFixture<AppFixture>
    {
        private const string Email = "grace@example.org";
        private readonly AppFixture app;

        public ProfileTests(AppFixture app) => this.app = app;

        /// <summary>Signed in (the first time from the first start), then from the dashboard's menu to my profile.</summary>
        private string OpenProfile()
        {
            // The fixture is shared by every test in this class and their order is not fixed, so
            // this must work from any screen. Only the class's first run still sits on the first
            // start's language choice.
            if (app.Top is Fendavo.Mobile.Views.Accounts.LanguageSelection)
                app.ToDashboard(Email);
            // At most six steps back, so a screen that never reaches the dashboard cannot loop
            // forever.
            for (var i = 0; i < 6 && app.Top is not Fendavo.Mobile.Views.Dashboard.Dashboard; i++)
                Back();
            // The menu is open when its "PrivacySettings" entry shows, and is only opened when it
            // isn't.
            if (!app.Screen().Contains("\"PrivacySettings\""))
                app.Tap("hamburgerBtn");
            // The menu's row for the account is labelled with its email.
            var screen = app.Tap(Email);
            Assert.Contains("[MyUserProfile]", screen);
            return screen;
        }

        /// <summary>Logs out from my profile and signs in again: the app loads my features again on the way.</summary>
        private string Relaunch()
        {
            OpenProfile();
            // Must be set before logging out so the sign-in that follows is for this account.
            AppFixture.SignsIn(Email);
            var screen = app.Tap("Logout");
            // Logging out can land on the language web page, whose LoginTapped route signs in
            // again.
            if (screen.Contains("[ChangeLanguageWebview]"))
                app.Web(app.Server.BaseUrl + "web/key-features/#/LoginTapped");
            return OpenProfile();
        }

        /// <summary>Answers the dialog the app shows (its message must contain the text).</summary>
        private string Answer(string message, string button)
        {
            // Matches on message or title. An empty text accepts any dialog that has either, as
            // the proxy test uses.
            Assert.Contains(app.Phone.Dialogs, d => d.Message?.Contains(message) == true || d.Title?.Contains(message) == true);
            app.Phone.Answer(button);
            app.Phone.Settle();
            return app.Screen();
        }

        private string Back()
        {
            // Runs on the phone's thread, and Settle lets the navigation finish before the screen
            // is read.
            app.Phone.Run(() => PhoneHost.Screen.Back(app.Phone.Window));
            app.Phone.Settle();
            return app.Screen();
        }

        /// <summary>Flips the switch on the row that shows this label.</summary>
        private string Toggle(string label) => app.Do(w =>
        {
            // The switch must sit in the same layout as its label. First throws when the label is
            // missing, and the cast throws when the parent is not a layout.
            var row = PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<Label>().First(l => l.Text == label).Parent;
            var toggle = ((Layout)row).Children.OfType<Switch>().First();
            // Changing IsToggled fires the app's Toggled handler, as a tap would.
            toggle.IsToggled = !toggle.IsToggled;
        });

        /// <summary>What the backend holds: a GET with the signed-in user's token.</summary>
        private JsonNode Backend(string path)
        {
            using var http = new HttpClient();
            // Read at each call, so it follows the latest sign-in.
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Preferences.Get("FendavoUserToken", ""));
            return JsonNode.Parse(http.GetStringAsync(app.Server.BaseUrl + path).GetAwaiter().GetResult());
        }

        /// <summary>
        /// Read at each use, since signing in again can change it.
        /// </summary>
        private static string Me => Preferences.Get("FendavoUserId", "");

        [Fact]
        public void MyProfileIsEditedSavedAndShownAgain_WithSettingsAndPairingKey()
        {
            var screen = OpenProfile();
            Assert.Contains("[Entry 'grace' placeholder 'Name']", screen);
            Assert.Contains("\"grace@example.org\"", screen);

            app.Type("LastName", "Hopper");
            app.Type("City", "Arlington");
            app.Pick("Germany");
            app.Pick("Trans-Male");
            screen = app.Tap("Save");
            // Saving returns to the dashboard.
            Assert.Contains("[Dashboard]", screen);
            var person = Backend("persons/persons/" + Me);
            Assert.Equal("Hopper", person["LastName"]?.ToString());
            Assert.Equal("Arlington", person["Addresses"]?[0]?["City"]?.ToString());
            Assert.Equal("Trans-Male", person["GenderIdentity"]?.ToString());

            screen = OpenProfile();
            Assert.Contains("[Entry 'Hopper' placeholder 'LastName']", screen);
            Assert.Contains("[Entry 'Arlington' placeholder 'City']", screen);
            Assert.Contains("[Picker 'Nationality': Germany]", screen);
            Assert.Contains("[Picker 'GenderIdentity': Trans-Male] items: Non-Binary | Trans-Female | Trans-Male | Agender", screen);
            // Stays empty until the date is typed at the end of this test.
            Assert.Contains("[Entry '' placeholder 'InsurancePolicyExpiryDate']", screen);
            Assert.DoesNotContain("BMI", screen);

            Toggle("Use24HourFormat");
            // No Save: the switch alone sends the setting to the server.
            Assert.True((bool)Backend("api/Accounts/GetSettings?accountId=" + Me)["use24HourFormat"]);
            // The push-notification switch is sent to the server; the biometric switch only shows what is stored.
            app.Tap("RequestAccessPushNotification1");
            app.Pick("08:30");
            app.Pick("22:00 2");
            // Held while reading so the server cannot change the document between the asserts.
            // Friends are added under the same lock.
            lock (app.Server.AccountOf(Email))
            {
                var settings = app.Server.AccountOf(Email).Doc("settings:" + Me);
                Assert.True((bool)settings["shouldReceivePushNotifications"]);
                // Only the time of day is compared; the stored date part is ignored.
                Assert.Equal(new TimeSpan(8, 30, 0), J.Date(settings, "receiveNotificationsFrom")?.TimeOfDay);
                Assert.Equal(new TimeSpan(22, 0, 0), J.Date(settings, "receiveNotificationsTo")?.TimeOfDay);
            }
            // Tap refuses the disabled switch.
            Assert.Throws<InvalidOperationException>(() => app.Tap("Biometric"));
            AppFixture.Sees(app.Screen(), "\"Biometric\"\n  [switch off disabled]");

            // The watch pairing key, kept by module 001 with the profile's QR records.
            screen = app.Tap("PairingKey");
            var key = ((Fendavo.Mobile.Views.Accounts.MyUserProfileViewModel)app.Top.BindingContext).PairingKey;
            Assert.False(string.IsNullOrWhiteSpace(key));
            Assert.Contains($"\"{key}\"", screen);
            // Once the key is shown, its button is gone.
            Assert.DoesNotContain("[Button 'PairingKey']", screen);
            var record = CosmosStorageSDK.Module.Services.CosmosServiceManager.Instance.GettingUserRecordByAccountId(Me).AsTask().GetAwaiter().GetResult();
            Assert.Equal(key, record.Paringkey);
            screen = OpenProfile();
            Assert.Contains($"\"{key}\"", screen);
            Assert.Contains("[switch on]", screen);

            app.Type("InsurancePolicyExpiryDate", "12/31/2027");
            app.Tap("Save");
            // Only the date is checked; the entry's text goes on after it.
            Assert.Contains("[Entry '12/31/2027 ", OpenProfile());
        }

        [Fact]
        public void HealthConditionsAndAllergiesAreListedAddedAndDeleted()
        {
            OpenProfile();
            var screen = app.Tap("healthCondition");
            Assert.Contains("[HealthConditionsPopup]", screen);
            screen = app.Tap("To add health conditions like Diabetes, High blood pressure, Pre-existing risk.");
            Assert.Contains("[HealthConditionsList]", screen);
            Assert.Contains("\"Epilepsy\"", screen);
            app.Tap("Asthma");
            screen = app.Tap("Epilepsy");
            screen = app.Tap("Save");
            Assert.Contains("[MyUserProfile]", screen);
            var mine = Backend($"healthconditions/healthconditions/{Me}")["Items"].AsArray().Select(i => i["HealthConditionName"].ToString()).ToList();
            // Sorted first, since the server's order is not part of the check.
            Assert.Equal(new[] { "Asthma", "Epilepsy" }, mine.OrderBy(n => n));

            screen = app.Tap("healthCondition");
            Assert.Contains("\"Asthma\"", screen);
            Assert.Contains("\"Epilepsy\"", screen);
            // Each condition has its own Delete button, so Asthma's is found through its binding.
            screen = app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<Button>().First(b => b.Text == "Delete" && ((dynamic)b.BindingContext).HealthConditionName == "Asthma").SendClicked());
            Assert.Contains("[DeleteConditionsPopup]", screen);
            // This Delete is the popup's confirmation.
            screen = app.Tap("Delete");
            mine = Backend($"healthconditions/healthconditions/{Me}")["Items"].AsArray().Select(i => i["HealthConditionName"].ToString()).ToList();
            Assert.Equal(new[] { "Epilepsy" }, mine);

            OpenProfile();
            screen = app.Tap("Allergies");
            Assert.Contains("[AllergiesPopup]", screen);
            app.Tap("AddImageButton");
            Assert.Contains("[Allergies]", app.Screen());
            app.Type("Drug", "Penicillin,Aspirin");
            app.Type("Food", "Peanuts");
            screen = app.Tap("Save");
            Assert.Contains("[MyUserProfile]", screen);
            var allergies = Backend($"allergy/allergies/{Me}");
            // One drug entry with commas becomes one record per name, in the typed order.
            Assert.Equal(new[] { "Penicillin", "Aspirin" }, allergies["drugAllergies"].AsArray().Select(a => a["allergiesNames"].ToString()));
            Assert.Equal("Peanuts", allergies["foodAllergies"][0]["allergiesNames"].ToString());
            // The summary joins drugs then foods, each followed by a comma.
            Assert.Contains("\"Penicillin,Aspirin,Peanuts,\"", screen);

            // Without drugs, coming back to the profile shows the food allergies once.
            app.Tap("Allergies");
            app.Tap("AddImageButton");
            app.Type("Drug", "");
            screen = app.Tap("Save");
            Assert.Contains("\"Peanuts,\"", screen);
        }

        [Fact]
        public void OrganDonationIsJoinedOnceTheRegistryIsGranted()
        {
            var screen = OpenProfile();
            // The button is absent until the registry feature is granted.
            Assert.DoesNotContain("JoinOrganTransplantProgram", screen);
            // The registry shows the blood group of the profile and the weight the vital-signs page recorded, as the server holds them.
            app.Type("LastName", "Hopper");
            app.Pick("OPositive");
            app.Tap("Save");
            using (var http = new HttpClient())
            {
                http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Preferences.Get("FendavoUserToken", ""));
                http.PostAsync(app.Server.BaseUrl + "observation/observations/weight/records?accountId=" + Me, new StringContent(
                    "{\"observationRecords\":[{\"effectiveDateTime\":\"2024-05-01T08:00:00Z\",\"components\":[{\"observationCode\":\"weight\",\"quantities\":[{\"value\":70.5,\"unit\":\"kg\"}]}]}]}",
                    System.Text.Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
            }

            // As the server grants it after a purchase; the app reads its features when it loads again.
            app.Server.Grant(Email, "TransplantRegistry");
            // Features are read at sign-in, so a grant only shows after signing in again.
            screen = Relaunch();
            screen = app.Tap("JoinOrganTransplantProgram");
            // The 70.5 kg posted above shows as "71", rounded to a whole number.
            AppFixture.Sees(screen, "[EditOrganDonation]", "[Picker 'BloodGroup': OPositive]", "\"71\"");
            app.Tap("OrganDonor");
            app.Pick("Germany");
            screen = app.Tap("Transplants");
            Assert.Contains("[AddTransplants]", screen);
            app.Tap("Kidney");
            app.Tap("Liver");
            screen = app.Tap("DoneButton");
            // The chosen organs are joined with ", " in the order tapped.
            Assert.Contains("\"Kidney, Liver\"", screen);
            screen = app.Tap("Save");
            Assert.Contains("[MyUserProfile]", screen);
            var registry = Backend("OrganDonations/api/TransplantRegistry/V2/" + Me);
            Assert.True((bool)registry["isOrganDonor"]);
            Assert.Equal(new[] { "Kidney", "Liver" }, registry["transplants"].AsArray().Select(t => t.ToString()));

            screen = app.Tap("JoinOrganTransplantProgram");
            Assert.Contains("\"Kidney, Liver\"", screen);
            Assert.Contains("[Picker 'ResidenceCountryId': Germany]", screen);
        }

        [Fact]
        public void AProxyIsDesignatedWithAVerifyingPartyThenRemoved()
        {
            // Friends made in the friends pages (another product's): two signed-up people the server knows as mine.
            var me = app.Server.AccountOf(Email);
            foreach (var (first, last) in new[] { ("Alan", "Turing"), ("Ada", "Lovelace") })
            {
                var friend = app.Server.AccountOf(first.ToLower() + "@example.org");
                // Keeps the id from an earlier run in this shared fixture.
                friend.Id ??= Guid.NewGuid().ToString();
                friend.Profile["FullName"] = first + " " + last;
                lock (me) me.Add("friends", new JsonObject { ["id"] = friend.Id, ["firstName"] = first, ["lastName"] = last });
            }
            var alan = app.Server.AccountOf("alan@example.org").Id;
            var ada = app.Server.AccountOf("ada@example.org").Id;

            var screen = OpenProfile();
            // Another test may already have granted Proxy; only without the button is it granted
            // and the app restarted.
            if (!screen.Contains("[Button 'Proxy']"))
            {
                app.Server.Grant(Email, "Proxy");
                screen = Relaunch();
            }
            app.Tap("Proxy");
            // With no proxy yet, the app first asks whether to choose one.
            screen = Answer("YouDoNotHaveAnyProxy", "Yes");
            Assert.Contains("[SelectProxy]", screen);
            Assert.Contains("\"Ada Lovelace\"", screen);
            screen = app.Tap("Alan Turing");
            Assert.Contains("[ProxyDetails]", screen);
            Assert.Contains("\"alan@example.org\"", screen);
            app.Tap("Next");
            screen = Answer("", "Yes");
            Assert.Contains("[SelectVerifyingParty]", screen);
            // The chosen proxy cannot also be the verifying party.
            Assert.DoesNotContain("\"Alan Turing\"", screen);
            screen = app.Tap("Ada Lovelace");
            Assert.Contains("[VerifyingPartyDetails]", screen);
            app.Tap("Done");
            screen = Answer("AssignVerifyingPartyConfirmation", "Yes");
            Assert.Contains("[Dashboard]", screen);
            var proxy = Backend("api/Accounts/GetProxy?accountId=" + Me);
            Assert.Equal(alan, proxy["proxyId"]?.ToString());
            Assert.Equal(ada, proxy["verifyPartyId"]?.ToString());

            OpenProfile();
            screen = app.Tap("Proxy");
            Assert.Contains("[RemoveProxy]", screen);
            Assert.Contains("\"Alan Turing\"", screen);
            Assert.Contains("\"Ada Lovelace\"", screen);
            app.Tap("RemoveProxy");
            screen = Answer("RemoveProxyConfirmation", "Yes");
            Assert.Contains("[MyUserProfile]", screen);
            // After removal the server holds no proxy.
            Assert.Null(Backend("api/Accounts/GetProxy?accountId=" + Me)["proxyId"]);
        }

        [Fact]
        public void MyAccountIsDeletedThenTheDeletionUndone()
        {
            OpenProfile();
            var screen = app.Tap("Delete");
            Assert.Contains("[DeleteAccount]", screen);
            Assert.Contains("[WebView Deleting your account removes your Fendavo account", screen);
            // The second Delete is the delete page's confirmation.
            screen = app.Tap("Delete");
            var pending = app.Server.AccountOf(Email).PendingDeletion;
            Assert.NotNull(pending);
            Assert.Contains("[Button 'Undo Delete']", screen);
            // The date shown comes from the server's pending deletion, as yyyy-MM-dd.
            Assert.Contains("Your account will be deleted on " + pending.Value.ToString("yyyy-MM-dd"), screen);
            // Default false, so this passes only if the flag was stored as true.
            Assert.True(Preferences.Get("IsAccountPendingForDeletion", false));

            screen = app.Tap("Undo Delete");
            Assert.Null(app.Server.AccountOf(Email).PendingDeletion);
            Assert.Contains("[Button 'Delete']", screen);
            Assert.DoesNotContain("Your account will be deleted", screen);
            // Default true, so this passes only if the flag was stored as false, not removed.
            Assert.False(Preferences.Get("IsAccountPendingForDeletion", true));
        }

        [Fact]
        public void UpgradePromptOpensThePurchasePage_UnpaidPurchaseFails_AGrantedFeatureOpens()
        {
            var messages = new List<string>();
            // Subscribed before the purchase so the app's result message is caught.
            Fendavo.Mobile.Helper.MessagingCenter.Subscribe<object, string>(this, "SubscriptionMessage", (_, m) => messages.Add(m));
            OpenProfile();
            // Without the IVF feature, switching it on opens the upgrade prompt instead.
            var screen = Toggle("IsIVF");
            Assert.Contains("[IVFSubscriptionPage]", screen);
            Assert.False(Preferences.Get("IVFAuthen", false));
            screen = app.Tap("LockedScreenButtonUpgrade");
            // The switch set back off fires its Toggled again, so a second prompt is left over: closed here.
            if (screen.Contains("[IVFSubscriptionPage]"))
                screen = app.Tap("Close");
            Assert.Contains("[SubscriptionWebView]", screen);
            // The purchase page gets the current token and account id in its address.
            Assert.Contains($"web/inapp-purchase/#/?tokenId={Preferences.Get("FendavoUserToken", "")}&accountId={Me}&buildDate=", screen);
            Assert.Contains("&channel=google&lang=en-US]", screen);

            // The plans page asks the app to buy; the store answers unpaid and nothing is granted.
            screen = app.Web(app.Server.BaseUrl + "web/inapp-purchase/#/SubscriptionPurchaseTypeId=IVF_Monthly&plan=1");
            // The purchase attempt sends exactly one message.
            Assert.Single(messages);
            Assert.StartsWith("Failed&", messages[0]);
            Assert.DoesNotContain("IVF", app.Server.AccountOf(Email).Granted);

            // The server grants it (as after a purchase): back from the page the app reloads its features and IVF opens.
            app.Server.Grant(Email, "IVF");
            // The page's PaymentConfirmed route takes the app back to the profile.
            screen = app.Web(app.Server.BaseUrl + "web/inapp-purchase/#/PaymentConfirmed");
            Assert.Contains("[MyUserProfile]", screen);
            screen = Toggle("IsIVF");
            Assert.DoesNotContain("[IVFSubscriptionPage]", screen);
            Assert.True(Preferences.Get("IVFAuthen", false));
        }

        [Fact]
        public void HelpSendsAnEmailToSupport_FAQAndAboutPagesShow()
        {
            OpenProfile();
            var screen = app.Tap("Help");
            Assert.Contains("[Help]", screen);
            screen = app.Tap("ContactUs");
            Assert.Contains("[HelpEmail]", screen);
            // An empty message is not sent: the page stays and no dialog opens.
            screen = app.Tap("SendButton");
            Assert.Contains("[HelpEmail]", screen);
            Assert.Empty(app.Phone.Dialogs);

            // The page has exactly one entry; Single throws otherwise.
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<Entry>().Single().Text = "My records do not open");
            app.Tap("SendButton");
            screen = Answer("EmailSent", "Ok");
            Assert.Contains("[Help]", screen);
            Assert.Equal("My records do not open", app.Server.AccountOf(Email).List("help").Single()["message"]?.ToString());

            screen = app.Tap("FAQ");
            Assert.Contains("[FAQ]", screen);
            Assert.Contains("[WebView https://www.faqsite.example/help/]", screen);
            // A mail link is handed to the phone, and the FAQ page stays.
            screen = app.Web("mailto:support@example.org");
            Assert.Contains("mailto:support@example.org", app.Phone.Opened);
            Assert.Contains("[WebView https://www.faqsite.example/help/]", screen);

            OpenProfile();
            screen = app.Tap("About");
            Assert.Contains("[AboutWebView]", screen);
            Assert.Contains($"[WebView {app.Server.BaseUrl}web/about/?lang=en-US]", screen);
            // The page's goBack route returns to the profile.
            screen = app.Web(app.Server.BaseUrl + "web/about/#/goBack");
            Assert.Contains("[MyUserProfile]", screen);
        }

        [Fact]
        public void TheAppLanguageIsChangedAndTheBackendTold()
        {
            OpenProfile();
            var screen = app.Tap("Language");
            Assert.Contains("[SelectLanguage]", screen);
            Assert.Contains("\"Deutsch\"", screen);
            screen = app.Tap("Deutsch");
            Assert.Contains("[Dashboard]", screen);
            // The dashboard's web content carries the new language in its address.
            Assert.Contains("&lang=de-DE&", screen);
            Assert.Equal("de-DE", Preferences.Get("LanguageCulture", ""));
            Assert.Equal("de-DE", System.Globalization.CultureInfo.CurrentUICulture.Name);
            Assert.Equal("German", Backend("persons/persons/userinfo")["LanguageName"]?.ToString());
            // Changing language keeps the same account.
            Assert.Equal(Me, app.Server.AccountOf(Email).Id);

            // Back to English for the other jobs.
            OpenProfile();
            app.Tap("Language");
            screen = app.Tap("English");
            Assert.Contains("&lang=en-US&", screen);
            Assert.Equal("English", Backend("persons/persons/userinfo")["LanguageName"]?.ToString());
        }

        [Fact]
        public void ProfileSave_IsRefusedWithoutALastNameOrWithAnUnreadableExpiryDate_AndPrivacyIsKept()
        {
            OpenProfile();
            // Saves a known last name first, so a refused save can be told apart below.
            app.Type("LastName", "Lovelace");
            app.Tap("Save");
            OpenProfile();

            app.Type("LastName", "");
            var screen = app.Tap("Save");
            Assert.Contains("[MyUserProfile]", screen);
            // The refused save stays on the profile with the required-name message.
            Assert.Contains("\"LastNameRequired\"", screen);
            app.Type("LastName", "Byron");
            app.Type("InsurancePolicyExpiryDate", "someday");
            screen = app.Tap("Save");
            Assert.Contains("[MyUserProfile]", screen);
            // The unreadable date also refuses the save: the server still holds the first name
            // saved.
            Assert.Equal("Lovelace", Backend("persons/persons/" + Me)["LastName"]?.ToString());

            // Private profile: the setting is kept by the server and shown as the state.
            app.Tap("SettingsPublicState");
            screen = Toggle("SettingsPrivateState");
            // The switch alone sends the setting to the server.
            Assert.True((bool)Backend("api/Accounts/GetSettings?accountId=" + Me)["isHidden"]);
            Assert.Contains("\"SettingsPrivateState\"", screen);
        }
    }
}
