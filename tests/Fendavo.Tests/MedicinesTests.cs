/*
 * Drives the shared app fixture like a user would: each test opens the home screen, taps, types
 * and picks on native pages, and checks the screen text each step returns. It then checks the
 * server account's "medicines", "newreminders" and "medicineshares" data, and the device's pending
 * notifications and SQLite row. Every test uses the one account Email. Stored selects records by
 * name, so a check sees only the names it passes. AnswerDialog returns the dialog's text and
 * settles the app, so the next step reads a finished screen.
 */
using System.Text.Json.Nodes;
using Fendavo.Mobile.Models.LS_Models;
using LocalStorage.Module.Services;
using Plugin.LocalNotification;

namespace Fendavo.Tests
{
    /// <summary>Medicines (list, add, edit, archive, copy, delete, share) and health reminders with their device notifications.</summary>
    public class MedicinesTests : IClassFixture<AppFixture>
    {
        /// <summary>
        /// One fixture instance is shared by every test in the class, as xUnit does for
        /// IClassFixture.
        /// </summary>
        private readonly AppFixture app;

        /// <summary>
        /// Every server-side lookup in this class, through Stored or AccountOf, reads this account.
        /// </summary>
        private const string Email = "medicines@example.org";

        public MedicinesTests(AppFixture app) => this.app = app;

        private string Home() => app.Home(Email);

        /// <summary>Taps the n-th button on the screen (the popups' icon buttons show no text).</summary>
        private string TapButton(int index) =>
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<Button>().ElementAt(index).SendClicked());

        /// <summary>
        /// Keeps the server's order and filters by the "name" field only. For example,
        /// Stored("medicines", "Aspirin", "Metformin") gives Aspirin before Metformin because
        /// Aspirin was saved first. A record without a name yields null and matches none of the
        /// names.
        /// </summary>
        private List<JsonObject> Stored(string list, params string[] names) =>
            app.Server.AccountOf(Email).List(list).Where(x => names.Contains(x["name"]?.ToString())).ToList();

        private string AnswerDialog(string button)
        {
            // The text is read before answering, so the string returned belongs to the dialog
            // being answered.
            var dialog = app.Phone.Dialogs.Last().ToString();
            app.Phone.Answer(button);
            // Without settling, the screen or storage read next could still show the state from
            // before the answer.
            app.Phone.Settle();
            return dialog;
        }

        /// <summary>Two medicines added from the list, one with a reminder, show in the ongoing list; an end date switched on but not chosen is refused.</summary>
        [Fact]
        public void AddedMedicinesShowInTheOngoingListWithTheirReminder()
        {
            // Every test starts here; the returned screen text is ignored.
            Home();
            var screen = app.Tap("Medicine");
            // Screen text names the current page in brackets; this tag confirms the tap reached
            // the medicine list.
            Assert.Contains("[MedicinesList]", screen);

            app.Tap("paddmedicine.png");
            app.Type("MedicineName", "Aspirin");
            app.Type("Dosage", "100");
            app.Type("UnitOfMeasurement", "mg");
            app.Pick("Three Times Per Day");
            // Turning on the first switch asks for an end date without giving one.
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<Switch>().First().IsToggled = true);
            app.Tap("Save");
            Assert.Contains("to proceed you have to choose EndDate", AnswerDialog("Ok"));
            // The refused save wrote nothing to the server.
            Assert.Empty(Stored("medicines", "Aspirin"));
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<Switch>().First().IsToggled = false);
            screen = app.Tap("Save");
            // Item texts appear quoted in the screen text, so the quotes keep this from matching
            // an entry field.
            Assert.Contains("\"Aspirin\"", screen);
            Assert.Contains("Three Times Per Day", screen);

            app.Tap("paddmedicine.png");
            app.Type("MedicineName", "Metformin");
            screen = app.Tap("SetReminder");
            Assert.Contains("[SetMedicineReminder]", screen);
            app.Tap("AddAnotherTime");
            // AddAnotherTime adds a time row; the first TimePicker on the page gets 8:30.
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<TimePicker>().First().Time = new TimeSpan(8, 30, 0));
            app.Tap("Monday");
            // Saving the reminder returns to the unsaved medicine page rather than storing the
            // medicine.
            screen = app.Tap("SaveButton");
            Assert.Contains("[AddMedicine]", screen);
            // (the page starts with a row at the current time once the account has other medicine reminders)
            Assert.Contains("\"8:30", screen);
            screen = app.Tap("Save");
            Assert.Contains("\"Metformin\"", screen);
            Assert.Contains("\"Aspirin\"", screen);

            var medicines = Stored("medicines", "Aspirin", "Metformin");
            Assert.Equal(new[] { "Aspirin", "Metformin" }, medicines.Select(m => m["name"].ToString()));
            // "Three Times Per Day" is stored as the number 3.
            Assert.Equal(3, (int)medicines[0]["medicineFrequency"]);
            // The reminder is stored under the medicine's name in category Medicine; Single fails
            // on zero or several.
            var reminder = Assert.Single(Stored("newreminders", "Metformin"));
            Assert.Equal("Medicine", reminder["category"].ToString());
            Assert.Equal("Monday", reminder["repeatFrequency"]["repeatWeekDays"][0]["name"].ToString());
            // The link runs both ways: a reminder tag holds the medicine's id, and the medicine's
            // first tag holds the reminder's id.
            Assert.Contains(reminder["tags"].AsArray(), t => t["value"].ToString() == medicines[1]["id"].ToString());
            Assert.Equal(reminder["id"].ToString(), medicines[1]["tags"][0]["value"].ToString());
        }

        /// <summary>A medicine reminder needs at least one day: times without a day are refused and nothing is stored.</summary>
        [Fact]
        public void MedicineReminderWithoutADayIsRefused()
        {
            // Same path as the Metformin reminder, but no weekday is tapped before saving.
            Home();
            app.Tap("Medicine");
            app.Tap("paddmedicine.png");
            app.Type("MedicineName", "Insulin");
            app.Tap("SetReminder");
            app.Tap("AddAnotherTime");
            app.Tap("SaveButton");
            // The dialog text is the untranslated key as the screen shows it.
            Assert.Contains("SelectAtLeastOneDay", AnswerDialog("Ok"));
            // After the refusal the reminder page stays open.
            Assert.Contains("[SetMedicineReminder]", app.Screen());
            Assert.Empty(Stored("newreminders", "Insulin"));
        }

        /// <summary>A medicine is edited, moved to the archive, copied back from it, and its reminded companion deleted with its reminder.</summary>
        [Fact]
        public void MedicinesAreEditedArchivedCopiedAndDeleted()
        {
            // Setup: Ibuprofen with no reminder, then Omeprazole with a Friday reminder.
            Home();
            app.Tap("Medicine");
            app.Tap("paddmedicine.png");
            app.Type("MedicineName", "Ibuprofen");
            app.Pick("Three Times Per Day");
            app.Tap("Save");
            app.Tap("paddmedicine.png");
            app.Type("MedicineName", "Omeprazole");
            app.Tap("SetReminder");
            app.Tap("AddAnotherTime");
            app.Tap("Friday");
            app.Tap("SaveButton");
            app.Tap("Save");

            // Tapping a medicine's name in the list opens it for editing.
            var screen = app.Tap("Ibuprofen");
            Assert.Contains("[EditMedicine]", screen);
            app.Type("Dosage", "400");
            screen = app.Tap("Save");
            Assert.Contains("[MedicinesList]", screen);
            Assert.Contains("\"400\"", screen);
            // Dosage is read back as a number: 400, not the text typed.
            Assert.Equal(400, (int)Stored("medicines", "Ibuprofen")[0]["dosage"]);

            // Ibuprofen's reminder page shows its own reminder (none yet); one set there leaves Omeprazole's as it was.
            app.Tap("Ibuprofen");
            screen = app.Tap("SetReminder");
            AppFixture.Sees(screen, "[SetMedicineReminder]");
            // No "[x]" mark shows on Ibuprofen's reminder page, so Omeprazole's Friday is not
            // shown there.
            Assert.DoesNotContain("[x]", screen);
            app.Tap("AddAnotherTime");
            app.Tap("Monday");
            AppFixture.Sees(app.Tap("SaveButton"), "[EditMedicine]");
            AppFixture.Sees(app.Tap("Save"), "[MedicinesList]");
            // Single throws unless exactly one reminder has that name, so this also checks no
            // reminder was duplicated.
            string Day(string name) => Stored("newreminders", name).Single()["repeatFrequency"]["repeatWeekDays"][0]["name"].ToString();
            Assert.Equal("Friday", Day("Omeprazole"));
            Assert.Equal("Monday", Day("Ibuprofen"));

            app.Tap("Ibuprofen");
            app.Tap("Archivedmedicine");
            // The popup's second button confirms the archive.
            screen = TapButton(1);
            Assert.Contains("[MedicinesList]", screen);
            Assert.DoesNotContain("Ibuprofen", screen);
            var archived = Stored("medicines", "Ibuprofen")[0];
            // Archiving keeps the record on the server, with isArchived set and its frequency
            // still 3.
            Assert.True((bool)archived["isArchived"]);
            Assert.Equal(3, (int)archived["medicineFrequency"]);

            // The history icon lists archived medicines.
            screen = app.Tap("history_icon.png");
            Assert.Contains("\"Ibuprofen\"", screen);
            app.Tap("Ibuprofen");
            screen = app.Tap("Duplicate");
            Assert.Contains("[DuplicateConfirmationPopup]", screen);
            screen = TapButton(1);
            Assert.Contains("[MedicinesList]", screen);
            var copies = Stored("medicines", "Ibuprofen");
            // The copy is a second record with the same name; copies[1] is the newer one in server
            // order.
            Assert.Equal(2, copies.Count);
            Assert.False((bool)copies[1]["isArchived"]);
            Assert.Equal(3, (int)copies[1]["medicineFrequency"]);

            // The copy of a medicine without an end date has none either.
            Assert.DoesNotContain("1/1/0001", app.Tap("pills_icon.png"));
            // pills_icon.png returns to the ongoing list, where an unset end date would print as
            // 1/1/0001, the default DateTime in en-US. Omeprazole, the medicine with a reminder,
            // is then deleted.
            app.Tap("Omeprazole");
            screen = app.Tap("RemoveMedicine");
            Assert.Contains("[DeleteConfirmationPopUp]", screen);
            screen = TapButton(1);
            Assert.Contains("[MedicinesList]", screen);
            Assert.DoesNotContain("Omeprazole", screen);
            // Deleting the medicine removes its reminder from the server as well.
            Assert.Empty(Stored("medicines", "Omeprazole"));
            Assert.Empty(Stored("newreminders", "Omeprazole"));
        }

        /// <summary>The medicines are shared with one of the user's circles; the list names who views them.</summary>
        [Fact]
        public void MedicinesAreSharedWithAChosenCircle()
        {
            Home();
            // The circles the user made on the friends-and-circles web page.
            app.Server.MakeCircle(Email, "Family");
            // Circles are made on the server directly; the app reads them when the share page
            // opens.
            app.Server.MakeCircle(Email, "Work");
            var account = app.Server.AccountOf(Email);
            // First throws if a circle is missing; the ids are needed to read the share document.
            var (family, work) = (account.List("circles").First(c => (string)c["name"] == "Family"), account.List("circles").First(c => (string)c["name"] == "Work"));
            app.Tap("Medicine");

            var screen = app.Tap("ViewedOnlyBy");
            Assert.Contains("[ShareMedicines]", screen);
            Assert.Contains("\"Family\"", screen);
            Assert.Contains("\"Work\"", screen);
            app.Tap("Family");
            screen = app.Tap("DoneButton");
            Assert.Contains("[MedicinesList]", screen);
            // The list shows chosen circle names with a leading space and a trailing comma.
            Assert.Contains("\" Family,\"", screen);
            // The share document maps each circle id to true or false; Family was chosen and Work
            // was not.
            var shares = account.Doc("medicineshares");
            Assert.True((bool)shares[family["id"].ToString()]);
            Assert.False((bool)shares[work["id"].ToString()]);
        }

        /// <summary>A health reminder added and edited natively; the reminders web page's refresh schedules its
        /// notifications on the device and keeps them in SQLite, and the next refresh cancels the batch it replaces.</summary>
        [Fact]
        public void HealthRemindersAreAddedEditedAndScheduledOnTheDevice()
        {
            Home();
            // A date one day ahead keeps the scheduled time in the future whenever the test runs.
            var tomorrow = DateTime.Today.AddDays(1);

            // From a vital sign's graph: add a reminder for it.
            app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=weight");
            // The message=HealthReminder query opens the native add page on top of the graph.
            var screen = app.Web(app.Server.BaseUrl + "web/vital-signs/graph?message=HealthReminder&vscode=weight");
            Assert.Contains("[AddHealthReminder]", screen);
            app.Type("Title", "Blood test");
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<DatePicker>().First().Date = tomorrow);
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<TimePicker>().First().Time = new TimeSpan(7, 45, 0));
            // Every second year: the frequency popup's OK hands its choice to the page under it.
            app.Tap("Frequency");
            // A number and a unit are picked; the unit shows by its key, and the test expects it
            // stored as Year.
            app.Pick("2");
            app.Pick("ReminderActiveRemindersSortingCategories3");
            app.Tap("OK");
            AppFixture.Sees(app.Shows("[AddHealthReminder]"), "\"2 ReminderActiveRemindersSortingCategories3\"", "\"ReminderAddReminderEndDate\"\n  [switch off]\n");
            screen = app.Tap("DoneHealthReminder");
            Assert.Contains("[GraphViewPage]", screen);
            var reminder = Assert.Single(Stored("newreminders", "Blood test"));
            Assert.Equal("Blood test", reminder["name"].ToString());
            Assert.Equal("Health", reminder["category"].ToString());
            // Exact JSON: frequency 2 years with repeatWeekDays null, since no weekdays were
            // chosen.
            Assert.Equal("{\"frequencyNumber\":2,\"frequencyUnit\":\"Year\",\"repeatWeekDays\":null}", reminder["repeatFrequency"].ToJsonString());

            // The reminders web page asks the app to refresh the device's notifications.
            app.Web(app.Server.BaseUrl + "web/vital-signs/#/goBack");
            screen = app.Tap("Reminders");
            Assert.Contains("[RemindersWebView]", screen);
            Assert.Contains("web/reminders/#/?tokenId=", screen);
            // The reminders page URL carries the account id and language.
            Assert.Contains($"accountId={app.Server.AccountOf(Email).Id}&lang=en-US&timeFormat=", screen);
            // The web page's RefreshLocalNotification route makes the app reschedule its device
            // notifications.
            app.Web(app.Server.BaseUrl + "web/reminders/#/RefreshLocalNotification");
            app.Phone.Settle();
            // StartsWith("Blood test") also matches the later title "Blood test at the lab", so
            // the same filter is reused after the edit.
            var pending = LocalNotificationCenter.Current.GetPendingNotificationList().Result.Where(n => n.Description.StartsWith("Blood test")).ToList();
            var first = Assert.Single(pending);
            // Tomorrow at midnight plus 7 h 45 min gives 07:45 tomorrow.
            Assert.Equal(tomorrow.AddHours(7).AddMinutes(45), first.Schedule.NotifyTime);
            var stored = LocalStorageServiceManager.Instance.GetTableContentAsync<LS_Notifications>().Result;
            // The SQLite row keeps the scheduled ids as one string, so the check is a substring
            // match.
            Assert.Contains(first.NotificationId.ToString(), stored.UserNotifications);

            // From the graph again: edit the reminder's time; the next refresh replaces the scheduled notification.
            app.Web(app.Server.BaseUrl + "web/reminders/#/goBack");
            app.Web(app.Server.BaseUrl + "web/dashboard/#/vitalSignClicked?vitalSignCode=weight");
            // Passing eventId with the reminder's id opens the edit page instead of the add page.
            screen = app.Web(app.Server.BaseUrl + "web/vital-signs/graph?message=HealthReminder&vscode=weight&eventId=" + reminder["id"]);
            Assert.Contains("[EditHealthReminder]", screen);
            Assert.Contains("[Entry 'Blood test'", screen);
            Assert.Contains("\"2 Year\"", screen);
            app.Type("EditTitle", "Blood test at the lab");
            app.Do(w => PhoneHost.Screen.All(PhoneHost.Screen.Top(w)).OfType<TimePicker>().First().Time = new TimeSpan(9, 0, 0));
            app.Tap("DoneHealthReminder");
            Assert.Single(Stored("newreminders", "Blood test at the lab"));
            app.Web(app.Server.BaseUrl + "web/vital-signs/#/goBack");
            app.Tap("Reminders");
            app.Web(app.Server.BaseUrl + "web/reminders/#/RefreshLocalNotification");
            app.Phone.Settle();
            pending = LocalNotificationCenter.Current.GetPendingNotificationList().Result.Where(n => n.Description.StartsWith("Blood test")).ToList();
            // Both titles match the prefix, so exactly one pending notification means the first
            // one was cancelled.
            var second = Assert.Single(pending);
            Assert.Equal("Blood test at the lab", second.Description);
            // Tomorrow plus 9 h gives 09:00, the edited time.
            Assert.Equal(tomorrow.AddHours(9), second.Schedule.NotifyTime);
            Assert.DoesNotContain(first.NotificationId.ToString(), LocalStorageServiceManager.Instance.GetTableContentAsync<LS_Notifications>().Result.UserNotifications);
        }
    }
}
