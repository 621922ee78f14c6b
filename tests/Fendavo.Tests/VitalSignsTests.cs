using System.Net.Http.Headers;
using System.Text;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.HealthParameters;
using Fendavo.Mobile.Views.MedicalRecords;

namespace Fendavo.Tests
{
    /// <summary>What the vital signs tests share: the user's dashboard and its dental tab, calls other products make to the backend.</summary>
    public abstract class VitalSignsBase
    {
        protected readonly AppFixture app;
        private readonly string email;
        private readonly string[] features;

        protected VitalSignsBase(AppFixture app, string email, params string[] features)
        {
            this.app = app;
            this.email = email;
            this.features = features;
        }

        /// <summary>The dashboard of the class's account, on its vital-signs tab.</summary>
        protected string Home()
        {
            CacheStorageHelper.IsDental(false);
            return app.Home(email, features);
        }

        /// <summary>The dashboard's dental tab, with these items ticked on the plus button's list (those not ticked yet).</summary>
        protected string DentalTab(params string[] codes)
        {
            Home();
            app.Tap("HealthParametersButton");
            app.Tap("Dental");
            foreach (var item in app.Vm<HealthParametersListViewModel>().AllDentalParametersSearchList.Where(i => codes.Contains(i.Code) && !i.IsVisible).ToList())
                app.Tap(item.Name);
            AppFixture.Sees(app.Tap("DoneButton"), "[Dashboard]");
            return app.Tap("Dentalswitchinformation");
        }

        /// <summary>The name the dental tile of this item shows.</summary>
        protected string Tile(string code) =>
            app.Vm<DashboardViewModel>().DashboardDentalParameters.First(t => t.VitalCode == code).DentalBigTileCarouselListItems[0].CategoryTile;

        /// <summary>A call to the backend with a token, as another product (a web page, the dentist's system) makes it.</summary>
        protected string Call(HttpMethod method, string path, HttpContent content = null, string token = null)
        {
            using var http = new HttpClient();
            var request = new HttpRequestMessage(method, app.Server.BaseUrl + path) { Content = content };
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token ?? Preferences.Get("FendavoUserToken", ""));
            var response = http.Send(request);
            return (int)response.StatusCode + " " + response.Content.ReadAsStringAsync().Result;
        }

        protected string Settings() => Call(HttpMethod.Get, "settings/vitalsignssettings/" + CacheStorageHelper.SelectedProfileId());
    }

    /// <summary>The tests for an account with medical records: dental notes and viewers, the dashboard's vital signs and
    /// dental items, recording and graphs of vital signs, the fasting tracker, tags. One phone: the tests run in name
    /// order, the dental items chosen before a dental tile's add turns another on.</summary>
    [TestCaseOrderer("Fendavo.Tests.NameOrder", "Fendavo.Tests")]
    public class VitalSignsTests : VitalSignsBase, IClassFixture<AppFixture>
    {
        public VitalSignsTests(AppFixture app) : base(app, "vera@example.org", "Medical_Records") { }

        /// <summary>A dentist's note with a file, kept in the profile's "Dentist Notes" folder (the dentist's system writes it).</summary>
        private void DentistNote(string name, string ext, byte[] bytes, string note, DateTime date) =>
            Assert.StartsWith("200", Call(HttpMethod.Post, "medicalrecords/medicalrecords", new MultipartFormDataContent
            {
                { new StringContent(CacheStorageHelper.SelectedProfileId()), "AccountId" },
                { new StringContent("Dentist Notes"), "Foldername" },
                { new StringContent(name), "DisplayName" },
                { new StringContent(ext), "FileExtension" },
                { new StringContent(note), "Note" },
                { new StringContent(date.ToString("o")), "DateOfRecord" },
                { new ByteArrayContent(bytes), "file", name + "." + ext },
            }));

        /// <summary>A one-page PDF.</summary>
        private static byte[] Pdf()
        {
            var objects = new[] { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>", "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] >>" };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Length; i++)
            {
                offsets.Add(sb.Length);
                sb.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = sb.Length;
            sb.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var o in offsets) sb.Append($"{o:0000000000} 00000 n \n");
            sb.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        [Fact]
        public void Step4_TheDentistNotesTileOpensTheNotesAndEachFileInItsViewer()
        {
            var files = new (string Name, string Ext, byte[] Bytes, string Viewer)[]
            {
                ("smile", "jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }, "[ImageDentalRecordViewer]"),
                ("report", "pdf", Pdf(), "<SfPdfViewer> pages: 1"),
                ("scan", "dcm", new byte[] { 1, 2, 3 }, "index.html?input=" + app.Server.BaseUrl),
            };
            Home();
            for (var i = 0; i < files.Length; i++)
            {
                var (name, ext, bytes, viewer) = files[i];
                DentistNote(name, ext, bytes, "Note on " + name, new DateTime(2024, 3 + i, 24));
                // The tile shows its name, the newest note's date and the notes' files; the notes list the newest first, whose file icon opens its viewer.
                AppFixture.Sees(DentalTab("dentistNote"), Tile("dentistNote"), $"\"{3 + i}/24/2024\"", name + "." + ext);
                AppFixture.Sees(app.Tap(Tile("dentistNote")), "[DentalNotes]", "Note on " + name);
                app.Tap("IconFolder");
                // A viewer loads its file while it shows.
                AppFixture.Sees(app.Shows(viewer), viewer);
                AppFixture.Sees(app.Tap("Close"), "[DentalNotes]");
            }

            // Without storage access no file opens.
            Fendavo.Mobile.Permissions.Answer = _ => PermissionStatus.Denied;
            try { AppFixture.Sees(app.Tap("IconFolder"), "[DentalNotes]"); }
            finally { Fendavo.Mobile.Permissions.Answer = _ => PermissionStatus.Granted; }
        }

        [Fact]
        public void Step1_ThePlusButtonChoosesTheVitalSignsAndDentalItemsOfTheDashboard()
        {
            Home();
            AppFixture.Sees(app.Tap("HealthParametersButton"), "[HealthParametersList]");
            var list = app.Vm<HealthParametersListViewModel>();
            var glucose = list.AllHealthParametersSearchList.First(i => i.Code == "glucose");
            app.Tap(glucose.Name);
            Assert.True(glucose.IsVisible);
            app.Tap("Dental");
            app.Tap(list.AllDentalParametersSearchList.First(i => i.Code == "XRays").Name);
            AppFixture.Sees(app.Tap("DoneButton"), "[Dashboard]");
            var saved = Settings();
            Assert.Contains("\"code\":\"glucose\",\"name\":\"Blood Glucose\",\"Panelgroup\":\"VitalSign\",\"isDefault\":false,\"isEnable\":true", saved);
            Assert.Contains("\"code\":\"XRays\",\"name\":\"X-Ray\",\"Panelgroup\":\"Dental\",\"isDefault\":false,\"isEnable\":true", saved);
            AppFixture.Sees(app.Tap("Dentalswitchinformation"), Tile("XRays"));
        }

        [Fact]
        public void Step5_WithoutADentalItemTheListAsksForOneAndSavesNothing()
        {
            Home();
            var before = Settings();
            app.Tap("HealthParametersButton");
            app.Tap("Dental");
            foreach (var chosen in app.Vm<HealthParametersListViewModel>().AllDentalParametersSearchList.Where(i => i.IsVisible).ToList())
                app.Tap(chosen.Name);
            AppFixture.Sees(app.Tap("DoneButton"), "[SelectionPopUpPage]");
            Assert.Equal(before, Settings());
        }

        /// <summary>Taps Add on the dental tile of this item (each tile shows its own).</summary>
        private string Add(string code) => app.Do(w =>
        {
            var actions = PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<CollectionView>()
                .First(c => c.ItemsSource is IEnumerable<DashboardViewModel.LargeTileItemSelect> items && items.Any(a => a.id == code));
            actions.SelectedItem = ((IEnumerable<DashboardViewModel.LargeTileItemSelect>)actions.ItemsSource).First(a => a.VSBigTileAction == "Add");
        });

        [Fact]
        public void Step7_ADentalTilesAddOpensThePageOfItsItem()
        {
            // (a tile shows Add while it has no data: the dentist notes tile, which the dentist notes test fills, is left out)
            var codes = new[] { "healthCondition", "allergy", "XRays" };
            foreach (var (code, page) in codes.Zip(new[] { "[HealthConditionsPopup]", "[Allergies]", "[MedicalCaseRecordsList]" }))
            {
                DentalTab(codes);
                AppFixture.Sees(Add(code), page);
            }
            AppFixture.Sees(app.Screen(), "\"XRays\"");

            // The health conditions popup acts as it does from the profile: the condition chosen shows on the tile.
            DentalTab(codes);
            Add("healthCondition");
            app.Tap("To add health conditions like Diabetes, High blood pressure, Pre-existing risk.");
            app.Tap("Asthma");
            AppFixture.Sees(app.Tap("Save"), "[Dashboard]", "\"Asthma\"");

            // An allergy added from its tile shows there, dated the day it was added.
            DentalTab(codes);
            Add("allergy");
            app.Type("Drug", "Penicillin");
            var screen = app.Tap("Save");
            AppFixture.Sees(screen, "[Dashboard]", "\"Penicillin\"");
            Assert.Matches($"\"{Tile("allergy")}\"\\s+\"{DateTime.Today:M'/'d'/'yyyy}\"", screen);
        }

        [Fact]
        public void Step2_TheGraphOfAVitalSignOpensTheNativePagesItsButtonsAskFor()
        {
            Home();
            var screen = app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=weight");
            AppFixture.Sees(screen, "[GraphViewPage]", "web/vital-signs/#/graph?observationId=weight&accountId=" + CacheStorageHelper.SelectedProfileId() + "&token=", "&lang=en-US&Gender=");

            // "Add a record" on the graph: the record page for that vital sign.
            screen = app.Web(app.Server.BaseUrl + "web/vital-signs/?message=Records&vscode=weight");
            AppFixture.Sees(screen, "[AddMedicalCaseRecord]");
            Assert.Equal("weight", app.Vm<AddMedicalCaseRecordViewModel>().VitalSignCode);
            app.Do(w => _ = PhoneHost.Screen.Back(w));

            // A link the page can't show itself opens in the app's browser page.
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/vital-signs/#/newUrl?u=x"), "[ExternalLinkPage]");
            app.Do(w => _ = PhoneHost.Screen.Back(w));
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/vital-signs/#/goBack"), "[Dashboard]");
            Assert.False(CacheStorageHelper.IsVSOpen);
        }

        [Fact]
        public void Step6_TheFastingTrackerOpensAndJumpsToTheWeightGraph()
        {
            Home();
            var screen = app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=Intermittent%20Fasting");
            AppFixture.Sees(screen, "[IFViewer]", "web/intermittent-fasting/#/intermediateFasting?accountId=" + CacheStorageHelper.SignedInInAccountId() + "&tokenId=", "&lang=en-US&timeFormat=12");

            screen = app.Web(app.Server.BaseUrl + "web/intermittent-fasting/#/navigateVsWeightGoal");
            AppFixture.Sees(screen, "[GraphViewPage]", "graph?observationId=weight&", "&navigator=graph&");
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/vital-signs/#/goBack"), "[IFViewer]");
            AppFixture.Sees(app.Web(app.Server.BaseUrl + "web/intermittent-fasting/#/goBack"), "[Dashboard]");
        }

        [Fact]
        public void Step3_AReminderIsTaggedWithVitalSigns()
        {
            Home();
            app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=weight");
            var screen = app.Web(app.Server.BaseUrl + "web/vital-signs/?message=HealthReminder&vscode=weight");
            AppFixture.Sees(screen, "[AddHealthReminder]", "weight");
            app.Type("Title", "Weigh in");
            AppFixture.Sees(app.Tap("Taggedto"), "[VitalSignTags]", "Weight");
            var tags = app.Vm<VitalSignTagsViewModel>();
            app.Tap("Blood Glucose");

            AppFixture.Sees(app.Tap("DoneButton"), "[AddHealthReminder]", "Weight, Blood Glucose");
            var linked = Call(HttpMethod.Get, "objectReferences/objectReferences/" + tags.ObservationVSTypeId + "/connections");
            Assert.Contains("\"label\":\"weight\"", linked);
            Assert.Contains("\"label\":\"glucose\"", linked);
        }
    }

    /// <summary>The dentist notes and the dashboard's dental items for a free account: the gates stay in force.</summary>
    public class VitalSignsFreeTests : VitalSignsBase, IClassFixture<AppFixture>
    {
        public VitalSignsFreeTests(AppFixture app) : base(app, "fred@example.org") { }

        [Fact]
        public void DentistNotesNeedMedicalRecordsAndPaidDentalItemsStayLocked()
        {
            DentalTab("dentistNote");
            AppFixture.Sees(app.Tap(Tile("dentistNote")), "[RecordsSubscriptionPage]");

            Home();
            app.Tap("HealthParametersButton");
            AppFixture.Sees(app.Tap("Dental"), "Upgrade your subscription to unlock");
            var list = app.Vm<HealthParametersListViewModel>();
            Assert.Equal(new[] { "allergy", "dentistNote", "healthCondition", "Notes" }, list.AllDentalParametersSearchList.Select(i => i.Code).OrderBy(c => c));
            Assert.Equal(new[] { "XRays" }, list.PaidParameterList.Select(i => i.Code));
        }
    }
}
