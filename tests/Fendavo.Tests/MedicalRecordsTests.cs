using System.Text.Json.Nodes;
using Backend;
using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.MedicalRecords;
using Xunit.Sdk;

namespace Fendavo.Tests
{
    /// <summary>
    /// The medical records hub, its folders, the records in a folder, the viewer, uploads, edits and the
    /// vaccination pages. One phone: the tests run in name order (Step1…), each going on from what the one before left
    /// on the server; a free account sees the gate, the account granted Medical_Records and Vaccination uses the hub.
    /// </summary>
    [TestCaseOrderer("Fendavo.Tests.NameOrder", "Fendavo.Tests")]
    public class MedicalRecordsTests : IClassFixture<AppFixture>
    {
        private const string Free = "fred.records@example.org";
        private const string Email = "rita.records@example.org";
        private readonly AppFixture app;

        public MedicalRecordsTests(AppFixture app) => this.app = app;

        private Account Backend => app.Server.AccountOf(Email);
        private List<string> FolderNames => Backend.List("folders").Select(f => J.S(f, "name")).ToList();

        /// <summary>Back to the dashboard, signed in as the paid account.</summary>
        private void Home() => app.Home(Email, "Medical_Records", "Vaccination");

        /// <summary>The records hub, the storage region chosen.</summary>
        private string Hub()
        {
            if (app.Top is not SelectRecordType)
            {
                Home();
                app.Tap("Records");
            }
            return app.Screen();
        }

        [Fact]
        public void Step1_FreeAccountIsGatedThenGrantedAccountChoosesRegionAndSeesFoldersAndVaccination()
        {
            app.ToDashboard(Free);
            var screen = app.Tap("Records");
            Assert.Contains("[SelectRecordType]", screen);
            Assert.Contains("LockedScreenRecords", screen);
            Assert.Contains("[Button 'LockedScreenButtonUpgrade']", screen);
            Assert.Contains("[SubscriptionWebView]", app.Tap("LockedScreenButtonUpgrade"));
            // The phone's back leaves the plans page for the records page only.
            AppFixture.Sees(app.Do(w => PhoneHost.Screen.Back(w).Wait(0)), "[SelectRecordType]", "LockedScreenRecords");

            Home();
            screen = app.Tap("Records");
            Assert.Contains("SetUpYourStorageLocation", screen);
            Assert.DoesNotContain("[Search", screen);
            app.Tap("SelectStorageLocation");
            app.Tap("Europe");
            screen = app.Tap("Save");
            Assert.Equal("westeurope", J.S(Backend.Doc("storage:" + Backend.Id), "Region"));
            Assert.DoesNotContain("SetUpYourStorageLocation", screen);
            Assert.Contains("[Search '' placeholder 'Search']", screen);
            // The vaccination tab: the immunization page of this account, token and language; its add button.
            screen = app.Tap("vaccineFrame");
            Assert.Contains("immunization", screen);
            Assert.DoesNotContain("[Search", screen);
            Assert.Contains($"/?tokenId={Preferences.Get("FendavoUserToken", "")}&accountId={Backend.Id}&language=en-US", screen);

            // Back on the hub later: the stored region is read, no chooser again.
            Home();
            Assert.DoesNotContain("SetUpYourStorageLocation", app.Tap("Records"));
        }

        [Fact]
        public void Step2_FoldersAreCreatedRenamedAndDeleted()
        {
            Hub();
            foreach (var name in new[] { "Lab Results", "Scans", "Old letters" })
            {
                Assert.Contains("[AddMedicalCase]", app.Tap("paddrecord.png"));
                app.Type("Foldername", name);
                app.Tap("Ok");
            }
            // An empty name: the server refuses, the popup stays open.
            app.Tap("paddrecord.png");
            Assert.Contains("[AddMedicalCase]", app.Tap("Ok"));
            var screen = app.Tap("Cancel");
            Assert.Equal(new[] { "Lab Results", "Scans", "Old letters" }, FolderNames);
            Assert.Contains("\"LabResults\"", screen);
            Assert.Contains("\"Scans\"", screen);
            Assert.Contains("\"Oldletters\"", screen);

            // Rename: Select, tap the folder, the pencil.
            app.Tap("Select");
            app.Tap("Oldletters");
            Assert.Contains("[EditMedicalCaseName]", app.Tap("IconPencil"));
            app.Type("Oldletters", "Letters");
            screen = app.Tap("Ok");
            Assert.Equal(new[] { "Lab Results", "Scans", "Letters" }, FolderNames);
            Assert.Contains("\"Letters\"", screen);

            // Delete: Select, tap the folder, the bin, confirm.
            app.Tap("Select");
            app.Tap("Letters");
            Assert.Contains("[DeleteFoldersPopUp]", app.Tap("IconTrash"));
            screen = app.Tap("Delete");
            Assert.Equal(new[] { "Lab Results", "Scans" }, FolderNames);
            Assert.DoesNotContain("\"Letters\"", screen);
        }

        private List<JsonObject> Records => Backend.List("records");

        /// <summary>Opens a folder of the hub by its shown title.</summary>
        private string Folder(string title)
        {
            Hub();
            return app.Tap(title);
        }

        /// <summary>Adds a record through the add page: name, the file the phone's picker returns, the save icon.</summary>
        private string Upload(string name, string path)
        {
            Assert.Contains("[AddMedicalCaseRecord]", app.Tap("paddrecord.png"));
            app.Type("FileName", name);
            PickFile(path);
            return app.Tap("DoneButton");
        }

        private string Temp(string name, byte[] bytes)
        {
            var path = Path.Combine(app.Phone.DataDirectory, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        [Fact]
        public void Step3_RecordsAreUploadedIntoAFolderAndTaggedWithAVitalSign()
        {
            var scans = J.S(Backend.List("folders").First(f => J.S(f, "name") == "Scans"), "id");
            Assert.Contains("[MedicalCaseRecordsList]", Folder("Scans"));
            var screen = Upload("Chest scan", Temp("chest.pdf", Pdf("Chest scan")));
            Assert.Contains("[MedicalCaseRecordsList]", screen);
            Assert.Contains("\"Chest scan\"", screen);
            screen = Upload("Blood test", Temp("blood.png", Png()));
            Assert.Contains("\"Blood test\"", screen);
            var chest = Records.Single(r => J.S(r, "displayName") == "Chest scan");
            Assert.Equal(scans, J.S(chest, "medicalCaseId"));
            Assert.Equal("pdf", J.S(chest, "fileExtension"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(app.Phone.DataDirectory, "chest.pdf")), new HttpClient().GetByteArrayAsync(J.S(chest, "fileUri")).Result);
            Assert.Equal("png", J.S(Records.Single(r => J.S(r, "displayName") == "Blood test"), "fileExtension"));

            // A third record, tagged with a vital sign before it is saved.
            app.Tap("paddrecord.png");
            app.Type("FileName", "Heart trace");
            PickFile(Temp("heart.pdf", Pdf("Heart trace")));
            Assert.Contains("[VitalSignTags]", app.Tap("Taggedto"));
            var heart = Records.Single(r => J.S(r, "displayName") == "Heart trace");
            app.Tap("Weight");
            screen = app.Tap("DoneButton");
            Assert.Contains("[AddMedicalCaseRecord]", screen);
            Assert.Contains("\"Weight\"", screen);
            var tagged = Backend.List("connections").Where(c => J.S(c, "to") == J.S(heart, "id")).Select(c => J.S(c, "from")).ToList();
            Assert.Contains(Backend.Id, tagged);
            Assert.Contains(tagged, id => J.S(J.P(Backend.Find("vertices", id), "vertex"), "vertexType") == "weight");
        }

        [Fact]
        public void Step4_FoldersAndTheirRecordsAreBrowsedAndSorted()
        {
            // The hub sorted by name, then by date (newest folder first).
            var screen = Hub();
            app.Tap("Sort");
            screen = app.Tap("Name");
            Assert.True(screen.IndexOf("\"LabResults\"") < screen.IndexOf("\"Scans\""));
            app.Tap("Sort");
            screen = app.Tap("Date");
            Assert.True(screen.IndexOf("\"Scans\"") < screen.IndexOf("\"LabResults\""));
            Assert.Contains("\"3\"", screen);

            // Search narrows the folders.
            app.Type("Search", "lab");
            screen = app.Screen();
            Assert.Contains("\"LabResults\"", screen);
            Assert.DoesNotContain("\"Scans\"", screen);
            app.Tap("Cancel");

            // The folder's records, sorted by name.
            screen = Folder("Scans");
            Assert.Contains("\"Chest scan\"", screen);
            Assert.Contains("\"Heart trace\"", screen);
            app.Tap("Sort");
            screen = app.Tap("Name");
            Assert.True(screen.IndexOf("\"Blood test\"") < screen.IndexOf("\"Chest scan\"") && screen.IndexOf("\"Chest scan\"") < screen.IndexOf("\"Heart trace\""));
            // An empty folder shows its empty page.
            Assert.DoesNotContain("\"Chest scan\"", Folder("LabResults"));
        }

        [Fact]
        public void Step5_RecordsAreViewedAsPdfAndImage()
        {
            // The chest scan's file to download is gone from the server.
            J.Set(Records.Single(r => J.S(r, "displayName") == "Chest scan"), "DownloadUri", app.Server.BaseUrl + "files/gone/chest.pdf");
            Folder("Scans");
            app.Tap("Chest scan");
            // The PDF viewer module shows the record's one page, rendered (it loads the file off the UI thread).
            var screen = app.Shows("<SfPdfViewer> pages: 1", "[picture]");
            Assert.Contains("[MedicalViewerPage]", screen);
            Assert.Contains("<SfPdfViewer> pages: 1", screen);
            Assert.Contains("[picture]", screen.Substring(screen.IndexOf("<SfPdfViewer>")));
            // A download that fails is not confirmed.
            Assert.StartsWith("[MedicalViewerPage]", app.Tap("Download"));

            // The viewer's list switches to the image record, which downloads onto the phone.
            screen = app.Tap("Blood test");
            Assert.DoesNotContain("<SfPdfViewer>", screen);
            AppFixture.Sees(screen, $"[image {J.S(Records.Single(r => J.S(r, "displayName") == "Blood test"), "fileUri")}]");
            AppFixture.Sees(app.Tap("Download"), "[MedicalViewerPopup]", "\"Successfully Downloaded\"");
            app.Tap("OK");

            // After the tagged record, the untagged one's tag page chooses nothing: Done links it to no vital sign.
            app.Tap("Heart trace");
            app.Tap("Blood test");
            Assert.Contains("[VitalSignTags]", app.Tap("Taggedto"));
            app.Tap("DoneButton");
            var blood = J.S(Records.Single(r => J.S(r, "displayName") == "Blood test"), "id");
            Assert.Equal(new[] { Backend.Id }, Backend.List("connections").Where(c => J.S(c, "to") == blood).Select(c => J.S(c, "from")));
        }


        [Fact]
        public void Step6_RecordsAreEditedMovedAndDeleted()
        {
            JsonObject Record(string name) => Records.SingleOrDefault(r => J.S(r, "displayName") == name);
            var blood = J.S(Record("Blood test"), "id");

            // Edit the name and the note.
            Folder("Scans");
            app.Tap("Blood test");
            Assert.Contains("[EditMedicalCaseRecord]", app.Tap("EditData"));
            app.Type("FileName", "Blood count");
            app.Type("Note", "fasting");
            app.Tap("DoneButton");
            Assert.Equal("Blood count", J.S(Backend.Find("records", blood), "displayName"));
            Assert.Equal("fasting", J.S(Backend.Find("records", blood), "note"));

            // Move it to the other folder.
            Folder("Scans");
            app.Tap("Blood count");
            Assert.Contains("[MovingFilesPage]", app.Tap("MoveFileTo"));
            app.Tap("Lab Results");
            Assert.Equal("Do you want to move your files to this folder?", app.Phone.Dialogs.Single().Message);
            app.Phone.Answer("Confirm");
            app.Phone.Settle();
            var screen = app.Screen();
            Assert.Contains("[MedicalCasesList]", screen);
            var lab = J.S(Backend.List("folders").First(f => J.S(f, "name") == "Lab Results"), "id");
            Assert.Equal(lab, J.S(Backend.Find("records", blood), "medicalCaseId"));
            // The list, now the only page, goes back to the dashboard with its back arrow.
            AppFixture.Sees(app.Tap("back.png"), "[Dashboard]");
            Assert.Contains("\"Blood count\"", Folder("LabResults"));

            // Delete one, after confirming.
            Folder("Scans");
            app.Tap("Chest scan");
            Assert.Contains("[MedicalDeletePopUpPage]", app.Tap("RemoveFile"));
            screen = app.Tap("Delete");
            Assert.Null(Record("Chest scan"));
            Assert.DoesNotContain("\"Chest scan\"", Folder("Scans"));
        }

        [Fact]
        public void Step7_VaccinationPagesOpenAndTheirMarkersAct()
        {
            Hub();
            app.Tap("vaccineFrame");
            var token = Preferences.Get("FendavoUserToken", "");
            var screen = app.Tap("paddvaccine.png");
            Assert.Contains("[VaccineWebView]", screen);
            Assert.Contains($"/add-new-vaccinee?tokenId={token}&accountId={Backend.Id}&language=en-US", screen);

            // The page may add a dose: the add button shows; "url" opens the link in the browser page.
            app.Web(app.Server.BaseUrl + "web/immunization/#/canAddDose=true");
            Assert.Contains("[ExternalLinkPage]", app.Web(app.Server.BaseUrl + "web/immunization/#/url=https://vaccines.example/info"));
            app.Do(w => PhoneHost.Screen.Back(w).Wait(0));

            // goToVaccineScreen goes back to the hub, its vaccination page reloaded.
            Assert.Contains("[VaccineWebView]", app.Screen());
            screen = app.Web(app.Server.BaseUrl + "web/immunization/#/goToVaccineScreen");
            Assert.Contains("[SelectRecordType]", screen);
            Assert.Contains("immunization", screen);

            // A link of the hub's page (goToNewPage) opens in the vaccination page.
            screen = app.Web(app.Server.BaseUrl + "web/immunization/#/goToNewPage?" + app.Server.BaseUrl + "web/immunization/#/certificate/1");
            Assert.Contains("[VaccineWebView]", screen);
            Assert.Contains("web/immunization/#/certificate/1]", screen);

            // The schedule icon of the vaccination tab.
            Hub();
            app.Tap("vaccineFrame");
            screen = app.Tap("Information");
            Assert.Contains($"/schedule-vaccinees?tokenId={token}&acountId={Backend.Id}", screen);
        }

        [Fact]
        public void Step8_CancelKeepsFoldersAndRecords_DeletingATaggedRecordDropsItsTags()
        {
            var heart = J.S(Records.Single(r => J.S(r, "displayName") == "Heart trace"), "id");
            bool Tagged() => Backend.List("connections").Any(c => J.S(c, "from") == heart || J.S(c, "to") == heart);
            Assert.True(Tagged());

            // The folder delete popup, cancelled.
            Hub();
            app.Tap("Select");
            app.Tap("Scans");
            app.Tap("IconTrash");
            app.Tap("Cancel");
            Assert.Contains("Scans", FolderNames);

            // The move, not confirmed: the record stays where it is.
            Folder("Scans");
            app.Tap("Heart trace");
            app.Tap("MoveFileTo");
            app.Tap("Lab Results");
            app.Phone.Answer("Cancel");
            app.Phone.Settle();
            Assert.Contains("[MovingFilesPage]", app.Screen());
            Assert.Equal("Scans", J.S(Backend.Find("records", heart), "medicalCaseName"));

            // The record delete popup: cancelled, then confirmed; the record's tags go with it.
            Folder("Scans");
            app.Tap("Heart trace");
            app.Tap("RemoveFile");
            app.Tap("Cancel");
            Assert.NotNull(Backend.Find("records", heart));
            app.Tap("RemoveFile");
            app.Tap("Delete");
            Assert.Null(Backend.Find("records", heart));
            Assert.False(Tagged());
        }

        /// <summary>A 1×1 PNG.</summary>
        private static byte[] Png() => Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

        /// <summary>The user picks the file with the picker control's button: the phone's document picker returns it.</summary>
        private void PickFile(string path)
        {
            app.Phone.GiveFile(path);
            app.Tap("AddNewData");
            app.Phone.Answer("SelectFile");
            app.Phone.Settle();
        }

        /// <summary>A one-page PDF showing the text.</summary>
        private static byte[] Pdf(string text)
        {
            var builder = new UglyToad.PdfPig.Writer.PdfDocumentBuilder();
            var page = builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4);
            page.AddText(text, 12, new UglyToad.PdfPig.Core.PdfPoint(50, 700), builder.AddStandard14Font(UglyToad.PdfPig.Fonts.Standard14Fonts.Standard14Font.Helvetica));
            return builder.Build();
        }
    }
}
