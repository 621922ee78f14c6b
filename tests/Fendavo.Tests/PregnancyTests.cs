using System.Net.Http.Headers;
using Backend;
using Xunit.Sdk;

namespace Fendavo.Tests
{
    /// <summary>The IVF journey and the pregnancy hub, trackers and contraction timer (paid features).
    /// One phone, one account: the tests run in name order, the first buying the features the others use.</summary>
    [TestCaseOrderer("Fendavo.Tests.NameOrder", "Fendavo.Tests")]
    public class PregnancyTests : IClassFixture<AppFixture>
    {
        /// <summary>
        /// The tests share this account and depend on one another: the Step prefixes set their
        /// order, and Step1 buys what the others use.
        /// </summary>
        private const string Email = "mara.ivf@example.org";
        /// <summary>
        /// The plan id the IVF appointments address is opened with; every medicine and reminder
        /// saved there must carry it in its tags.
        /// </summary>
        private const string IvfPlan = "2ca0fdc5-8b86-508d-8444-4cf55c5a46e6";
        private readonly AppFixture app;

        public PregnancyTests(AppFixture app) => this.app = app;

        /// <summary>
        /// Read from preferences on every use, so the token and id always belong to the current
        /// sign-in.
        /// </summary>
        private string Token => Preferences.Get("FendavoUserToken", "");
        private string AccountId => Preferences.Get("FendavoUserId", "");
        private Account Backend => app.Server.AccountOf(Email);

        private string Home() => app.Home(Email);

        /// <summary>The user flips the menu switch that stands beside this label.</summary>
        private string Toggle(string label) => app.Do(w => SwitchBeside(w, label).IsToggled ^= true);

        /// <summary>The menu switch beside this label turned on (off first when it shows on already).</summary>
        private string TurnOn(string label)
        {
            app.Tap("hamburgerBtn");
            // If the switch already shows on, it is flipped off first, so the last flip always
            // turns it on.
            if (app.Phone.Run(() => Task.FromResult(SwitchBeside(app.Phone.Window, label).IsToggled)))
                Toggle(label);
            Toggle(label);
            // The second tap on the menu button closes the menu again; the screen after that is
            // returned.
            return app.Tap("hamburgerBtn");
        }

        /// <summary>
        /// Single throws unless the label's parent holds exactly one switch.
        /// </summary>
        private static Switch SwitchBeside(Window w, string label) => PhoneHost.Screen.All(PhoneHost.Screen.Top(w))
            .OfType<Label>().First(l => l.Text == label).Parent.LogicalChildren.OfType<Switch>().Single();

        /// <summary>
        /// The empty app.Do only returns the screen after the answer has been handled.
        /// </summary>
        private string Answer(int button) { app.Phone.Answer(app.Phone.Dialogs.Last().Buttons[button]); return app.Do(_ => { }); }

        private HttpClient Web()
        {
            // A new client on each call, carrying the current token as its bearer.
            var http = new HttpClient { BaseAddress = new Uri(app.Server.BaseUrl) };
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token);
            return http;
        }

        /// <summary>The IVF web page starts the journey: the server makes the treatment and its questionnaire links.</summary>
        private string StartTreatment()
        {
            var body = new StringContent($"{{\"creatorAccountId\":\"{AccountId}\",\"creatorGender\":\"Female\",\"partnerGender\":\"Male\"}}", System.Text.Encoding.UTF8, "application/json");
            var response = Web().PostAsync("treatments/treatments", body).Result;
            return J.S(System.Text.Json.Nodes.JsonNode.Parse(response.Content.ReadAsStringAsync().Result), "id");
        }

        private string ToIvf()
        {
            Home();
            TurnOn("IsIVF");
            return app.Tap("IVF");
        }

        private string ToPregnancyDashboard()
        {
            ToIvf();
            return app.Web(app.Server.BaseUrl + "web/ivf/enablePregnancy");
        }

        [Fact]
        public void Step1_IvfIsSoldFirstThenItsJourneyOpensAndSharesTheQuestionnaire()
        {
            Home();
            app.Tap("hamburgerBtn");
            var screen = Toggle("IsIVF");
            Assert.Contains("[IVFSubscriptionPage]", screen);
            screen = app.Tap("LockedScreenButtonUpgrade");
            Assert.Contains("web/inapp-purchase/", screen);

            // The store sells it; the server grants the features; the purchase page says so.
            app.Server.Grant(Email, "IVF");
            app.Server.Grant(Email, "Pregnancy");
            Assert.Contains("[Dashboard]", app.Web(app.Server.BaseUrl + "web/inapp-purchase/#/PaymentConfirmed"));
            screen = Toggle("IsIVF");
            Assert.Contains("[switch on]", screen);
            Assert.Contains("[Button 'IVF']", screen);
            Assert.True(Preferences.Get("IVFAuthen", false));

            app.Tap("hamburgerBtn");
            screen = app.Tap("IVF");
            // The IVF page gets the token, account id and language in its address.
            Assert.Contains($"web/ivf/?tokenId={Token}&accountId={AccountId}&lang=en-US&timeFormat=", screen);

            // No journey yet: the questionnaire has nothing to show and returns to the journey.
            Assert.Contains("[IVFWebViewPage]", app.Web(app.Server.BaseUrl + "web/ivf/#/Questionnaire"));

            // Once a treatment exists, the questionnaire opens with its id.
            var treatment = StartTreatment();
            screen = app.Web(app.Server.BaseUrl + "web/ivf/#/Questionnaire");
            Assert.Contains("[QuestionnaireWebViewerPage]", screen);
            Assert.Contains($"web/ivfquestionaire/me?myId={treatment}&token={Token}&lang=en-US", screen);
            app.Web(app.Server.BaseUrl + "web/ivfquestionaire/#/reminder");
            // The reminder marker shares the partner's questionnaire link for the same treatment.
            Assert.Contains($"share: {app.Server.BaseUrl}web/ivfquestionaire/partner?myId={treatment}", app.Phone.Opened);
            Assert.Equal("Active", J.S(Backend.Find("treatments", treatment), "state"));
        }

        [Fact]
        public void Step2_IvfMedicinesAndAnAppointmentAreSavedForThePlan()
        {
            ToIvf();
            var screen = app.Web(app.Server.BaseUrl + $"web/ivf/Appointments?treatmentPlanId={IvfPlan}");
            Assert.Contains("[IVFMedications]", screen);
            Assert.Contains("[Entry '' placeholder 'Title']", screen);
            // The medicine form stays hidden until Medicine is tapped.
            Assert.DoesNotContain("MedicineName", screen);

            app.Tap("Medicine");
            foreach (var (name, phase) in new[] { ("Progesterone", "Stimulation"), ("Estradiol", "Preparation") })
            {
                app.Type("MedicineName", name);
                app.Pick(phase);
                app.Type("Dosage", "200");
                app.Type("UnitOfMeasurement", "mg");
                app.Tap("Save");
                Assert.Contains("Medication done successfully", app.Phone.Dialogs.Last().Message);
                // Button 1 of the success dialog keeps the form open for the next medicine.
                screen = Answer(1); // add more
                Assert.Contains("[Entry '' placeholder 'MedicineName']", screen);
            }

            app.Tap("IVFNextAppointment");
            app.Type("Title", "Egg retrieval");
            app.Pick("Egg Retrieval");
            app.Tap("Save");
            screen = Answer(0); // continue
            Assert.Contains("[IVFWebViewPage]", screen);

            var medicines = Backend.List("medicines");
            // The names are sorted before comparing, since the server's order isn't relied on.
            Assert.Equal(new[] { "Estradiol", "Progesterone" }, medicines.Select(m => J.S(m, "name")).Order());
            Assert.All(medicines, m => Assert.Contains(IvfPlan, m["tags"].ToJsonString()));
            var reminder = Assert.Single(Backend.List("newreminders"), r => J.S(r, "name") == "Egg retrieval");
            Assert.Contains("Egg Retrieval", reminder["tags"].ToJsonString());
        }

        [Fact]
        public void Step3_PregnancyHubDashboardProfileAndTrackers()
        {
            ToIvf();
            var screen = app.Web(app.Server.BaseUrl + "web/ivf/#/enablePregnancy");
            // Enabling pregnancy from IVF turns IVF off and Pregnancy on.
            Assert.False(Preferences.Get("IVFAuthen", true));
            Assert.True(Preferences.Get("PregnancyAuthen", false));
            Assert.Contains("[PregnancyWelcomePopUp]", screen);
            screen = app.Tap("Next");
            Assert.Contains("[PregnancyTrackersChildPopUp]", screen);

            // The due date picked, the arrow to the baby's name and gender, then done.
            var due = DateTime.Today.AddDays(70);
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<DatePicker>().Single().Date = due);
            // The arrow has no label to tap, so its command is run through the page's binding
            // context.
            screen = app.Do(w => ((dynamic)PhoneHost.Screen.Top(w).BindingContext).NextCommand.Execute(null));
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<Entry>().Last().Text = "Lina");
            screen = app.Tap("Done");
            var profile = Assert.Single(Backend.List("pregnancies"));
            Assert.Equal("Lina", J.S(profile, "childName"));
            // The stored date is one day after the date picked: picked today + 70 is stored as
            // today + 71, compared in UTC.
            Assert.Equal(due.AddDays(1).ToUniversalTime(), J.Date(profile, "expectedDate")?.ToUniversalTime());

            // The profile: the header opens it; the baby's name changed and saved.
            screen = app.Tap("Mypregnancyprofiletitle");
            Assert.Contains("[Entry 'Lina' placeholder 'Name']", screen);
            app.Type("Name", "Noor");
            // The save icon has no text, so SaveCommand is run directly.
            app.Do(w => ((dynamic)PhoneHost.Screen.Top(w).BindingContext).SaveCommand.Execute(null)); // the save icon
            Assert.Equal("Profile Updated Successfully", app.Phone.Dialogs.Last().Message);
            Assert.Contains("[PregnancyDashboardLandingPage]", Answer(0));
            Assert.Equal("Noor", J.S(Assert.Single(Backend.List("pregnancies")), "childName"));
        }

        [Fact]
        public void Step4_SymptomsMoodsAndJournalPagesOpenFromThePregnancyHub()
        {
            Home();
            TurnOn("Pregnancyfeature");
            Assert.True(Preferences.Get("PregnancyAuthen", false));
            var screen = app.Tap("Pregnancy");
            Assert.Contains($"web/mypregnancy/#/?tokenId={Token}&accountId={AccountId}&language=en-US", screen);

            screen = app.Web(app.Server.BaseUrl + "web/mypregnancy/#/Symptoms");
            Assert.Contains($"web/pregnancy/#/Symptoms?accountId={AccountId}&accessToken={Token}&lang=en-US&navigator=symptoms", screen);
            Assert.Contains("[SymptomsPage]", app.Web(app.Server.BaseUrl + "web/pregnancy/#/saved_btn"));
            Assert.Contains("[PregnancyWebView]", app.Web(app.Server.BaseUrl + "web/pregnancy/#/goBack"));

            screen = app.Web(app.Server.BaseUrl + "web/mypregnancy/#/MoodsTracker");
            Assert.Contains($"web/pregnancy/#/Moods?accountId={AccountId}&accessToken={Token}&lang=en-US&navigator=moods", screen);
            Assert.Contains("[MoodsWebPage]", app.Web(app.Server.BaseUrl + "web/pregnancy/#/saved_btn"));
            Assert.Contains("[PregnancyWebView]", app.Web(app.Server.BaseUrl + "web/pregnancy/#/goBack"));

            screen = app.Web(app.Server.BaseUrl + "web/mypregnancy/#/JournalEntries");
            Assert.Contains($"web/journals/#/journal?accountId={AccountId}&tokenId={Token}&lang=en-US&navigator=", screen);
            Assert.Contains("[PregnancyWebView]", app.Web(app.Server.BaseUrl + "web/journals/#/goBack"));
        }

        [Fact]
        public void Step5_ContractionsAreTimedAndListed()
        {
            ToPregnancyDashboard();
            app.Tap("Careentriestab");
            Assert.Contains("[ContractionsLandingPage]", app.Tap("ContractionTitle"));
            var screen = app.Tap("Contractiontimertitle");
            Assert.Contains("[ContractionsTimerNotificationPage]", screen);
            screen = app.Tap("Close");
            Assert.Contains("[TimerPage]", screen);

            // Two contractions are timed; the 1.5-second sleep gives each a duration above one
            // second.
            foreach (var _ in new[] { 1, 2 })
            {
                app.Tap("Startbutton");
                Thread.Sleep(1500);
                screen = app.Tap("Stopbutton");
            }
            Assert.Contains("Yourcontractionstitle", screen);
        }

        [Fact]
        public void Step6_TheQuestionnaireFileIsSharedOnlyOnceTheQuestionnaireSavedIt()
        {
            ToIvf();
            // The latest treatment, the one Step1 started.
            var treatment = J.S(Backend.List("treatments").Last(), "id");
            app.Web(app.Server.BaseUrl + "web/ivf/Questionnaire");
            var shared = app.Phone.Opened.Count;
            Assert.Contains("[QuestionnaireWebViewerPage]", app.Web(app.Server.BaseUrl + "web/ivfquestionaire/#/sendpdf"));
            // With no saved questionnaire record, sendpdf shares nothing, so the opened list
            // doesn't grow.
            Assert.Equal(shared, app.Phone.Opened.Count);

            // The questionnaire page files its answers as a record named by the questionnaire.
            var form = new MultipartFormDataContent { { new StringContent(AccountId), "AccountId" }, { new StringContent(treatment), "DisplayName" },
                { new StringContent("pdf"), "FileExtension" }, { new ByteArrayContent(new byte[] { 37, 80, 68, 70 }), "file", "answers.pdf" } };
            Assert.True(Web().PostAsync("medicalrecords/medicalrecords", form).Result.IsSuccessStatusCode);
            app.Web(app.Server.BaseUrl + "web/ivfquestionaire/#/sendpdf");
            var fileUri = J.S(Backend.List("records").Single(r => J.S(r, "displayName") == treatment), "fileUri");
            // The record's file address is what gets shared.
            Assert.Equal($"share: {fileUri}", app.Phone.Opened.Last());
        }

        [Fact]
        public void Step7_AnIvfMedicineWithoutItsPhaseIsNotSaved()
        {
            ToIvf();
            app.Web(app.Server.BaseUrl + $"web/ivf/Appointments?treatmentPlanId={IvfPlan}");
            // The count before saving, so any new medicine would show.
            var medicines = Backend.List("medicines").Count;
            app.Tap("Medicine");
            app.Type("MedicineName", "Cetrotide");
            var screen = app.Tap("Save");
            Assert.Contains("[IVFMedications]", screen);
            // No dialog and no new medicine: without a phase, Save does nothing.
            Assert.Empty(app.Phone.Dialogs);
            Assert.Equal(medicines, Backend.List("medicines").Count);
        }
    }
}
