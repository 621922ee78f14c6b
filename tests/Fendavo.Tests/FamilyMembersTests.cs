using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.MyFamily;
using Fendavo.Mobile.Views.MyFamily.MemberDetails;
using Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember;
using Fendavo.Mobile.Views.MyFamily.ResendInvite;

namespace Fendavo.Tests
{
    /// <summary>Family members and dashboard shortcuts.</summary>
    public class FamilyMembersTests : IClassFixture<AppFixture>
    {
        const string Email = "members@example.org";
        private readonly AppFixture app;

        public FamilyMembersTests(AppFixture app) => this.app = app;

        private string Home() => app.Home(Email, "Switch_Profiles_Management");

        /// <summary>Runs an action of the app to its end, then settles and shows the screen.</summary>
        private string Await(Func<Task> work)
        {
            // Settle after the work, so any navigation it started has finished before the screen
            // is read.
            app.Phone.Run(work);
            app.Phone.Settle();
            return app.Screen();
        }

        [Fact]
        public void WithoutANameTheAddPopupStaysAndSendsNothing()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            // The family page is opened through the dashboard's view model, not through a visible
            // button.
            AppFixture.Sees(Await(() => app.Vm<DashboardViewModel>().NavigateToFamilyPage()), "[MyFamily]");
            AppFixture.Sees(app.Tap("paddfriend.png"), "[AddFamilyMemberAndProfile]");
            AppFixture.Sees(app.Tap("Next"), "[AddFamilyMemberAndProfile]");
            // The view model is read through Phone.Run, the same way the app's own work is run.
            Assert.True(app.Phone.Run(() => Task.FromResult(app.Vm<AddFamilyMemberAndProfileViewModel>().IsNameHasError)));
            // The server must have no new family member: an empty name sends nothing.
            Assert.DoesNotContain(app.Server.AccountOf(Email).List("family"), m => (string)m["relation"] == "FamilyMember");
        }

        /// <summary>The manager adds a profile (no email) on the family page's add popup, as the user does.</summary>
        private string AddProfile(string name, string birthDate)
        {
            app.Tap("paddfriend.png");
            // The birth date is picked first, then the name and gender, in the order the popup
            // shows them.
            app.Pick(birthDate);
            app.Type("Name*", name);
            app.Tap("Gender");
            app.Tap("Female");
            return app.Tap("Next");
        }

        [Fact]
        public void TheManagerOpensAProfilesDetailsAndRemovesIt()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            AppFixture.Sees(Await(() => app.Vm<DashboardViewModel>().NavigateToFamilyPage()), "[MyFamily]");
            AppFixture.Sees(AddProfile("Lena", "2018-07-09"), "[MyFamily]", "Lena");
            // A profile added without an email is stored with the NoEmail invitation status.
            Assert.Contains(app.Server.AccountOf(Email).List("family"), m => (string)m["firstName"] == "Lena" && (string)m["invitationStatus"] == "NoEmail");

            AppFixture.Sees(app.Tap("Lena"), "[MemberAccessDetails]", "Lena");
            AppFixture.Sees(app.Tap("Remove"), "[RemoveFamilyConfirmationPopup]");
            // Remove runs through the popup's command; the explicit Settle below waits for the
            // navigation it starts.
            app.Do(_ => app.Vm<RemoveFamilyConfirmationPopupViewModel>().RemoveCommand.Execute(null));
            app.Phone.Settle();
            var screen = app.Screen();
            AppFixture.Sees(screen, "[MyFamily]");
            Assert.DoesNotContain("Lena", screen);
            Assert.DoesNotContain(app.Server.AccountOf(Email).List("family"), m => (string)m["firstName"] == "Lena");
        }

        [Fact]
        public void AProfileGetsAnEmailIsInvitedAgainAndOnceAcceptedBecomesAManager()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            AppFixture.Sees(Await(() => app.Vm<DashboardViewModel>().NavigateToFamilyPage()), "[MyFamily]");
            AddProfile("Mia", "2010-02-03");

            // A profile without an email: "Add" asks for one; a wrong address is refused on the popup.
            AppFixture.Sees(app.Tap("Mia"), "[MemberAccessDetails]", "Upgradeaccount");
            AppFixture.Sees(app.Tap("Add"), "[ResentConfirmEmailPage]");
            // An address with no dot in its domain is refused and the popup stays open.
            app.Type("Email", "mia@example");
            AppFixture.Sees(app.Tap("Confirm"), "[ResentConfirmEmailPage]", "ErrorMessageInvalidEmailAddress");
            app.Type("Email", "mia@example.org");
            AppFixture.Sees(app.Tap("Confirm"), "[MyFamily]", "Mia");
            // Once an email is given, the profile becomes a pending invitation.
            Assert.Contains(app.Server.AccountOf(Email).List("family"), m => (string)m["email"] == "mia@example.org" && (string)m["invitationStatus"] == "Pending");

            // Now an invited member: "Add" sends the invitation again to the address shown.
            app.Tap("Mia");
            AppFixture.Sees(app.Tap("Add"), "[ResentConfirmEmailPage]", "mia@example.org");
            AppFixture.Sees(app.Tap("Confirm"), "[MemberAccessDetails]");
            Assert.Contains(app.Server.AccountOf(Email).List("emails"), m => (string)m["kind"] == "family" && (string)m["to"] == "mia@example.org");

            // Mia accepts; the manager makes her a family manager.
            app.Elsewhere("mia@example.org", "Mia");
            app.Server.JoinFamily(Email, "mia@example.org");
            // The dashboard and family page are reloaded so the manager sees Mia as a joined
            // member.
            Home();
            Await(() => app.Vm<DashboardViewModel>().NavigateToFamilyPage());
            AppFixture.Sees(app.Tap("Mia"), "[MemberAccessDetails]", "Upgradefamilymanager");
            AppFixture.Sees(app.Tap("Change"), "[UpgradeMemberPopUp]");
            AppFixture.Sees(app.Tap("Confirm"), "[MyFamily]");
            // The name is compared trimmed, since FullName may carry surrounding spaces.
            Assert.Contains(app.Phone.Run(() => Task.FromResult(app.Vm<MyFamilyViewModel>().FamilyManagersList.ToList())), p => p.FullName.Trim() == "Mia");
            Assert.Contains(app.Server.AccountOf(Email).List("family"), m => (string)m["email"] == "mia@example.org" && (string)m["relation"] == "FamilyManager");
        }

        [Fact]
        public void AMemberLeavesTheFamilyTheyJoined()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            var hana = app.Elsewhere("hana@example.org", "Hana Manager");
            // Here the argument order is reversed: this account joins Hana's family as a member.
            app.Server.JoinFamily(hana, Email);
            AppFixture.Sees(Await(() => app.Vm<DashboardViewModel>().NavigateToFamilyPage()), "[MyFamily]", "Hana");
            // The manager's entry stays closed to a member the server gives no access.
            AppFixture.Sees(app.Tap("Hana Manager"), "[MyFamily]");

            // On their own details a member (not a manager) can only leave.
            var screen = app.Tap("Members");
            AppFixture.Sees(screen, "[MemberAccessDetails]", "Leavefamily");
            // A member's own details offer no upgrade, only leaving.
            Assert.DoesNotContain("Upgrade", screen);
            AppFixture.Sees(app.Tap("Leave"), "[LeaveFamilyConfirmationPopup]");
            screen = app.Tap("Leave");
            AppFixture.Sees(screen, "[MyFamily]", "Members");
            Assert.DoesNotContain("Hana", screen);
            // Hana's family on the server no longer holds this account.
            Assert.DoesNotContain(app.Server.AccountOf(hana).List("family"), m => (string)m["email"] == Email);
        }

        [Fact]
        public void AShortcutOpensItsPage()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            app.Tap("shortcuts.png");
            // Shows waits for the popup to list Medicines before the tap.
            AppFixture.Sees(app.Shows("[ShortCutsLandingPagePopUp]", "Medicines"), "[ShortCutsLandingPagePopUp]", "Medicines");
            AppFixture.Sees(app.Tap("Medicines"), "[MedicinesList]");
        }

        [Fact]
        public void ShortcutsAreEditedAndSavedOnlyWithSix()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            app.Tap("shortcuts.png");
            app.Tap("PlusButtonEditShortcutsTitle");
            AppFixture.Sees(app.Shows("[EditShortcuts]", "(6/6)"), "[EditShortcuts]", "(6/6)");
            // The first favourite goes to the more list; five can't be saved.
            var screen = app.Tap("IconExclusion2");
            AppFixture.Sees(screen, "(5/6)", "IconAdd");
            // Done with only five shortcuts shows an error popup and saves nothing.
            AppFixture.Sees(app.Tap("DoneHealthReminder"), "[PopUpErrorMessage]");
            screen = app.Tap("Ok");
            AppFixture.Sees(screen, "[EditShortcuts]", "(5/6)");
            Assert.DoesNotContain("[PopUpErrorMessage]", screen);

            AppFixture.Sees(app.Tap("IconAdd"), "(6/6)");
            AppFixture.Sees(app.Tap("DoneHealthReminder"), "[Dashboard]");
            // The popup lists the six saved, in the order saved, and opens the one added.
            app.Tap("shortcuts.png");
            screen = app.Shows("[ShortCutsLandingPagePopUp]", "\"Reminders\"");
            // Each name must be found and the positions must rise: Medicines comes first and the
            // re-added Reminders comes last.
            var at = new[] { "Medicines", "Health Reminder", "My Family", "Add Measurements", "Add Dental Record", "Reminders" }.Select(n => screen.IndexOf($"\"{n}\"")).ToList();
            Assert.True(at.All(i => i >= 0) && at.SequenceEqual(at.Order()), screen);
            // Medical Records is no longer among the six.
            Assert.DoesNotContain("\"Medical Records\"", screen);
            AppFixture.Sees(app.Tap("Reminders"), "[RemindersWebView]");
        }
    }
}
