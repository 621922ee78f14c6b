using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.Dental;
using Fendavo.Mobile.Views.HealthParameters;
using Fendavo.Mobile.Views.MedicalRecords;
using Fendavo.Mobile.Views.Reminders;
using IO.Swagger.Api;
using Microsoft.Extensions.DependencyInjection;
using Prism.Navigation;
using Syncfusion.Maui.PdfViewer;
using static Fendavo.Mobile.Views.Dashboard.DashboardViewModel;

namespace Fendavo.Tests
{
    /// <summary>What J24–J29 share: the user's dashboard, taps on list rows, calls other products make to the backend.</summary>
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

        /// <summary>The dashboard of the class's account (signed in at the first call), on its vital-signs tab.</summary>
        protected string Home()
        {
            if (app.Screen().Contains("[LanguageSelection]"))
            {
                foreach (var feature in features)
                    app.Server.Grant(email, feature);
                return app.ToDashboard(email);
            }
            CacheStorageHelper.IsDental(false);
            return Go("/NavigationPage/Dashboard");
        }

        protected string Go(string uri, INavigationParameters parameters = null) =>
            app.Do(_ => app.Phone.MauiApp.Services.GetRequiredService<INavigationService>().NavigateAsync(uri, parameters));

        protected T Vm<T>() => (T)app.Top.BindingContext;

        /// <summary>Runs a command of the dashboard on top, as the control bound to it does.</summary>
        protected string Dashboard(Func<DashboardViewModel, ICommand> command, object parameter) =>
            app.Do(w => command((DashboardViewModel)PhoneHost.Screen.Top(w).BindingContext).Execute(parameter));

        protected static void Sees(string screen, params string[] texts)
        {
            foreach (var text in texts)
                Assert.True(screen.Contains(text), $"'{text}' not on the screen:\n{screen}");
        }

        protected static IEnumerable<Element> Tree(Element e) => PhoneHost.Screen.Children(e).SelectMany(c => Tree(c).Prepend(c));

        /// <summary>Taps the row that shows this item in a list of the top page.</summary>
        protected string TapRow(object item) => app.Do(w =>
        {
            var row = Tree(PhoneHost.Screen.Top(w)).OfType<View>().First(v => v.BindingContext == item && v.GestureRecognizers.Count > 0);
            ((TapGestureRecognizer)row.GestureRecognizers[0]).Command.Execute(null);
        });

        /// <summary>The plus button's list with these rows ticked (tab by tab, as the user taps them).</summary>
        protected HealthParametersListViewModel ChooseOnPlusList(params string[] codes)
        {
            Sees(app.Tap("HealthParametersButton"), "[HealthParametersList]");
            var list = Vm<HealthParametersListViewModel>();
            foreach (var code in codes)
                TapRow(list.AllHealthParametersSearchList.Concat(list.AllDentalParametersSearchList).First(i => i.Code == code));
            return list;
        }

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

    /// <summary>J24–J29 for an account with medical records: dental notes and viewers, the dashboard's vital signs and
    /// dental items, recording and graphs of vital signs, the fasting tracker, tags.</summary>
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
        public void J24_DentistNotesListAndOpenInTheImagePdfAndDicomViewers()
        {
            Home();
            DentistNote("smile", "jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }, "Cleaning done", new DateTime(2024, 3, 1));
            DentistNote("report", "pdf", Pdf(), "Crown planned", new DateTime(2024, 4, 1));
            DentistNote("scan", "dcm", new byte[] { 1, 2, 3 }, "Scan of molar", new DateTime(2024, 5, 1));

            // The dental tab's "Dentist Notes" tile.
            var screen = Dashboard(d => d.DentalItemTappedCommand, new VitalSignsCarouselItems { VSCode = "dentistNote", CategoryTile = "DentistNotes" });
            Sees(screen, "[DentalNotes]", "01/05/2024", "Scan of molar", "Crown planned", "Cleaning done");
            var notesVm = Vm<DentalNotesViewModel>();
            var notes = notesVm.NotesList;
            Assert.Equal(new[] { "scan.dcm", "report.pdf", "smile.jpg" }, notes.Select(n => n.FileName).Take(3));

            // A note's file icon opens its file in the viewer its extension asks for.
            screen = app.Do(_ => notesVm.OpenFileCommand.Execute(notes[2]));
            Sees(screen, "[ImageDentalRecordViewer]", "Close");
            Assert.Equal(notes[2].FileUri, Vm<ImageDentalRecordViewerViewModel>().ImageUrl);
            Sees(app.Tap("Close"), "[DentalNotes]");

            Sees(app.Do(_ => notesVm.OpenFileCommand.Execute(notes[1])), "[PdfDentalRecordViewer]", "<SfPdfViewer>");
            Assert.True(app.Phone.Run(() => Task.FromResult(Tree(PhoneHost.Screen.Top(app.Phone.Window)).OfType<SfPdfViewer>().First().PageCount)) > 0);
            Sees(app.Tap("Close"), "[DentalNotes]");

            screen = app.Do(_ => notesVm.OpenFileCommand.Execute(notes[0]));
            Sees(screen, "[DicomDentalViewer]", "index.html?input=" + notes[0].FileUri);
            Sees(app.Tap("Close"), "[DentalNotes]");
        }

        [Fact]
        public void J24_NothingOpensWithoutStorageAccessOrForAFileThatIsNotADentalRecord()
        {
            Home();
            DentistNote("tooth", "jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }, "Filling", new DateTime(2024, 7, 1));
            Dashboard(d => d.DentalItemTappedCommand, new VitalSignsCarouselItems { VSCode = "dentistNote" });
            var notesVm = Vm<DentalNotesViewModel>();
            Fendavo.Mobile.Permissions.Answer = _ => PermissionStatus.Denied;
            try { Sees(app.Do(_ => notesVm.OpenFileCommand.Execute(notesVm.NotesList.First(n => n.FileName == "tooth.jpg"))), "[DentalNotes]"); }
            finally { Fendavo.Mobile.Permissions.Answer = _ => PermissionStatus.Granted; }

            var exists = app.Phone.Run(() => new DentalApi().CheckIfDentalRecordFileExistsAsyncWithHttpInfo(CacheStorageHelper.SelectedProfileId(), app.Server.BaseUrl + "files/none/x.pdf"));
            Assert.Equal(200, exists.StatusCode);
            Assert.False(exists.Data.Exists);
        }

        [Fact]
        public void J25_ThePlusButtonChoosesTheVitalSignsAndDentalItemsOfTheDashboard()
        {
            Home();
            var list = ChooseOnPlusList("glucose", "dentistNote", "XRays");
            Assert.Contains(list.AllDentalParametersSearchList, i => i.Code == "XRays");
            var screen = app.Do(_ => list.SubmitCommand.Execute(null));
            Sees(screen, "[Dashboard]");
            var saved = Settings();
            Assert.Contains("\"code\":\"glucose\",\"name\":\"Blood Glucose\",\"Panelgroup\":\"VitalSign\",\"isDefault\":false,\"isEnable\":true", saved);
            Assert.Contains("\"code\":\"dentistNote\",\"name\":\"Dentist Notes\",\"Panelgroup\":\"Dental\",\"isDefault\":false,\"isEnable\":true", saved);

            screen = app.Tap("Dentalswitchinformation");
            Sees(screen, "<FlowListView>", "Vitalswitchinformation");
            Assert.Equal(new[] { "dentistNote", "XRays" }, Vm<DashboardViewModel>().DashboardDentalParameters.Select(t => t.VitalCode).Where(c => c != null).OrderBy(c => c));
        }

        [Fact]
        public void J25_WithoutADentalItemTheListAsksForOneAndSavesNothing()
        {
            Home();
            var before = Settings();
            var list = ChooseOnPlusList();
            foreach (var chosen in list.SelectedHealthParameters.Where(i => i.Group == "Dental").ToList())
                TapRow(chosen);
            Assert.DoesNotContain(list.SelectedHealthParameters, i => i.Group == "Dental");
            var screen = app.Do(_ => list.SubmitCommand.Execute(null));
            Sees(screen, "[SelectionPopUpPage]");
            Assert.Equal(before, Settings());
        }

        [Fact]
        public void J26_AddAndEditAVitalSignValueOnItsWebPage()
        {
            Home();
            var screen = Dashboard(d => d.VSTileActionCommand, new LargeTileItemSelect { id = "weight", VSBigTileAction = "Add" });
            Sees(screen, "[AddVitalsView]", "/#/graph/add?observationId=weight&accountId=" + CacheStorageHelper.SelectedProfileId() + "&token=", "&lang=en-US&timeFormat=12");
            var url = new Uri(Vm<AddVitalsViewViewModel>().WebViewURL.Replace("/#/", "/"));
            var token = HttpUtility.ParseQueryString(url.Query)["token"];

            // The page saves the value with the token the app gave it, then signals the app.
            var record = "{\"observationRecords\":[{\"effectiveDateTime\":\"2024-05-01T08:00:00Z\",\"note\":\"morning\",\"components\":[{\"observationCode\":\"weight\",\"quantities\":[{\"value\":71.5,\"unit\":\"kg\"}]}]}]}";
            Assert.StartsWith("200", Call(HttpMethod.Post, "observation/observations/weight/records?accountId=" + CacheStorageHelper.SelectedProfileId(), new StringContent(record, Encoding.UTF8, "application/json"), token));
            CacheStorageHelper.RefreshGraphValues = false;
            screen = app.Web("https://vitalsignsv2.vitalsapp.example/#/graph/saved_btn");
            Sees(screen, "[Dashboard]");
            Assert.Contains("71.5", Call(HttpMethod.Get, "vitalsignv2/ObservationRecords/V3?accountId=" + CacheStorageHelper.SelectedProfileId() + "&vitalSignsCode=weight"));

            screen = Dashboard(d => d.VSTileActionCommand, new LargeTileItemSelect { id = "weight", VSBigTileAction = "Edit", recordnumber = "rec-7" });
            Sees(screen, "[AddVitalsView]", "/#/graph/edit/rec-7?observationId=weight&accountId=");
            Sees(app.Web("https://vitalsignsv2.vitalsapp.example/#/graph/goBack"), "[Dashboard]");
        }

        [Fact]
        public void J27_TheGraphOfAVitalSignOpensTheNativePagesItsButtonsAskFor()
        {
            Home();
            var screen = app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=weight");
            Sees(screen, "[GraphViewPage]", "web/vital-signs/#/graph?observationId=weight&accountId=" + CacheStorageHelper.SelectedProfileId() + "&token=", "&lang=en-US&Gender=");

            // "Add a record" on the graph: the record page for that vital sign.
            screen = app.Web(app.Server.BaseUrl + "web/vital-signs/?message=Records&vscode=weight");
            Sees(screen, "[AddMedicalCaseRecord]");
            Assert.Equal("weight", Vm<AddMedicalCaseRecordViewModel>().VitalSignCode);
            app.Do(w => _ = PhoneHost.Screen.Back(w));

            // A link the page can't show itself opens in the app's browser page.
            Sees(app.Web(app.Server.BaseUrl + "web/vital-signs/#/newUrl?u=x"), "[ExternalLinkPage]");
            app.Do(w => _ = PhoneHost.Screen.Back(w));
            Sees(app.Web(app.Server.BaseUrl + "web/vital-signs/#/goBack"), "[Dashboard]");
            Assert.False(CacheStorageHelper.IsVSOpen);
        }

        [Fact]
        public void J28_TheFastingTrackerOpensAndJumpsToTheWeightGraph()
        {
            Home();
            var screen = app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=Intermittent%20Fasting");
            Sees(screen, "[IFViewer]", "web/intermittent-fasting/#/intermediateFasting?accountId=" + CacheStorageHelper.SignedInInAccountId() + "&tokenId=", "&lang=en-US&timeFormat=12");

            screen = app.Web(app.Server.BaseUrl + "web/intermittent-fasting/#/navigateVsWeightGoal");
            Sees(screen, "[GraphViewPage]", "graph?observationId=weight&", "&navigator=graph&");
            Sees(app.Web(app.Server.BaseUrl + "web/vital-signs/#/goBack"), "[IFViewer]");
            Sees(app.Web(app.Server.BaseUrl + "web/intermittent-fasting/#/goBack"), "[Dashboard]");
        }

        [Fact]
        public void J29_AReminderIsTaggedWithVitalSigns()
        {
            Home();
            app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=weight");
            var screen = app.Web(app.Server.BaseUrl + "web/vital-signs/?message=HealthReminder&vscode=weight");
            Sees(screen, "[AddHealthReminder]");
            var reminder = Vm<AddHealthReminderViewModel>();
            app.Do(_ => reminder.TitleValue = "Weigh in");
            screen = app.Do(_ => reminder.SetTaggedInCommand.Execute(null));
            Sees(screen, "[VitalSignTags]");
            var tags = Vm<VitalSignTagsViewModel>();
            Assert.Equal(new[] { "weight" }, tags.SelectedVitalSignTagsCollection.Select(t => t.codeKey));
            app.Do(_ => { tags.SelectedItem = tags.VSTagCollection.First(v => v.CodeKey == "glucose"); tags.VitalSignsItemSelected.Execute(null); });

            screen = app.Do(_ => tags.SubmitCommand.Execute(null));
            Sees(screen, "[AddHealthReminder]");
            Assert.Equal("Weight, Blood Glucose", reminder.VitalSignsAdded);
            var linked = Call(HttpMethod.Get, "objectReferences/objectReferences/" + tags.ObservationVSTypeId + "/connections");
            Assert.Contains("\"label\":\"weight\"", linked);
            Assert.Contains("\"label\":\"glucose\"", linked);
        }
    }

    /// <summary>J24 and J25 for a free account: the gates stay in force.</summary>
    public class VitalSignsFreeTests : VitalSignsBase, IClassFixture<AppFixture>
    {
        public VitalSignsFreeTests(AppFixture app) : base(app, "fred@example.org") { }

        [Fact]
        public void DentistNotesNeedMedicalRecordsAndPaidDentalItemsStayLocked()
        {
            Home();
            var screen = Dashboard(d => d.DentalItemTappedCommand, new VitalSignsCarouselItems { VSCode = "dentistNote" });
            Assert.DoesNotContain("[DentalNotes]", screen);
            Sees(screen, "[RecordsSubscriptionPage]");

            Home();
            var list = ChooseOnPlusList("dentistNote");
            Assert.Equal(new[] { "allergy", "dentistNote", "healthCondition", "Notes" }, list.AllDentalParametersSearchList.Select(i => i.Code).OrderBy(c => c));
            Assert.Equal(new[] { "XRays" }, list.PaidParameterList.Select(i => i.Code));
            Assert.False(list.IsDentalVisible);
        }
    }
}
