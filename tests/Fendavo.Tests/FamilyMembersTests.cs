using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Views.Dashboard;
using Fendavo.Mobile.Views.MyFamily;
using Fendavo.Mobile.Views.ProjectPlus;
using Microsoft.Extensions.DependencyInjection;
using Prism.Navigation;

namespace Fendavo.Tests
{
    /// <summary>J36 family members and J40 dashboard shortcuts.</summary>
    public class FamilyMembersTests : IClassFixture<AppFixture>
    {
        const string Email = "members@example.org";
        private readonly AppFixture app;

        public FamilyMembersTests(AppFixture app) => this.app = app;

        /// <summary>The dashboard of the class's account (signed in at the first call), settled.</summary>
        private string Home()
        {
            if (app.Screen().Contains("[LanguageSelection]"))
            {
                app.Server.Grant(Email, "Switch_Profiles_Management");
                app.ToDashboard(Email);
            }
            else
                app.Do(_ => app.Phone.MauiApp.Services.GetRequiredService<INavigationService>().NavigateAsync("/NavigationPage/Dashboard"));
            app.Phone.Settle();
            return app.Screen();
        }



        /// <summary>Runs an action of the app to its end, then settles and shows the screen.</summary>
        private string Await(Func<Task> work)
        {
            app.Phone.Run(work);
            app.Phone.Settle();
            return app.Screen();
        }

        [Fact]
        public void J36_TheManagerAddsAFamilyProfile()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            AppFixture.Sees(Await(() => app.Vm<DashboardViewModel>().NavigateToFamilyPage()), "[MyFamily]");

            AppFixture.Sees(app.Do(_ => app.Vm<MyFamilyViewModel>().AddCommand.Execute(null)), "[AddFamilyMemberAndProfile]");
            // Without a name the popup stays open, marks the name and sends nothing.
            AppFixture.Sees(app.Do(_ => app.Vm<AddFamilyMemberAndProfileViewModel>().NextCommand.Execute(null)), "[AddFamilyMemberAndProfile]");
            Assert.True(app.Phone.Run(() => Task.FromResult(app.Vm<AddFamilyMemberAndProfileViewModel>().IsNameHasError)));
            Assert.Empty(app.Server.AccountOf(Email).List("family").Where(m => (string)m["relation"] == "FamilyMember"));
            app.Do(_ =>
            {
                var add = app.Vm<AddFamilyMemberAndProfileViewModel>();
                add.FullName = "Noah";
                add.DateOfBirth = new DateTime(2015, 3, 1);
                add.GenderText = "Male";
            });
            var screen = app.Do(_ => app.Vm<AddFamilyMemberAndProfileViewModel>().NextCommand.Execute(null));
            Assert.Contains(app.Server.AccountOf(Email).List("family"), m => (string)m["firstName"] == "Noah" && (string)m["invitationStatus"] == "NoEmail");
            AppFixture.Sees(screen, "[MyFamily]", "Noah");
        }

        [Fact]
        public void J36_TheManagerOpensAProfilesDetailsAndRemovesIt()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            AppFixture.Sees(Await(() => app.Vm<DashboardViewModel>().NavigateToFamilyPage()), "[MyFamily]");
            app.Do(_ => app.Vm<MyFamilyViewModel>().AddCommand.Execute(null));
            app.Do(_ =>
            {
                var add = app.Vm<AddFamilyMemberAndProfileViewModel>();
                add.FullName = "Lena";
                add.DateOfBirth = new DateTime(2018, 7, 9);
                add.GenderText = "Female";
            });
            AppFixture.Sees(app.Do(_ => app.Vm<AddFamilyMemberAndProfileViewModel>().NextCommand.Execute(null)), "[MyFamily]", "Lena");

            var screen = app.Do(_ =>
            {
                var family = app.Vm<MyFamilyViewModel>();
                family.SelectedItemProfile = family.FamilyProfilesList.First(p => p.FullName.Trim() == "Lena");
                family.ProfileAccountCommand.Execute(null);
            });
            AppFixture.Sees(screen, "[MemberAccessDetails]", "Lena");
            AppFixture.Sees(app.Do(_ => app.Vm<Fendavo.Mobile.Views.MyFamily.MemberDetails.MemberAccessDetailsViewModel>().RemoveCommand.Execute(null)), "[RemoveFamilyConfirmationPopup]");
            app.Do(_ => app.Vm<Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember.RemoveFamilyConfirmationPopupViewModel>().RemoveCommand.Execute(null));
            app.Phone.Settle();
            screen = app.Screen();
            AppFixture.Sees(screen, "[MyFamily]");
            Assert.DoesNotContain("Lena", screen);
            Assert.DoesNotContain(app.Server.AccountOf(Email).List("family"), m => (string)m["firstName"] == "Lena");
        }

        [Fact]
        public void J40_AShortcutOpensItsPage()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            var screen = app.Do(_ => app.Vm<DashboardViewModel>().ShortCutCommand.Execute(null));
            AppFixture.Sees(screen, "[ShortCutsLandingPagePopUp]", "Medicines");
            AppFixture.Sees(app.Tap("Medicines"), "[MedicinesList]");
        }

        [Fact]
        public void J40_ShortcutsAreEditedAndSavedOnlyWithSix()
        {
            AppFixture.Sees(Home(), "[Dashboard]");
            app.Do(_ => app.Vm<DashboardViewModel>().ShortCutCommand.Execute(null));
            AppFixture.Sees(app.Do(_ => app.Vm<ShortCutsLandingPagePopUpViewModel>().OpenEditPageCommand.Execute(null)), "[EditShortcuts]");
            Assert.Equal("(6/6)", app.Phone.Run(() => Task.FromResult(app.Vm<EditShortcutsViewModel>().Shortcutscount)));
            var medicines = app.Phone.Run(() => Task.FromResult(app.Vm<EditShortcutsViewModel>().UserFavouriteShorcuts.First(s => s.Name == "Medicines")));
            app.Do(_ => app.Vm<EditShortcutsViewModel>().RemoveShortcutsCommand.Execute(medicines));
            Assert.Equal("(5/6)", app.Phone.Run(() => Task.FromResult(app.Vm<EditShortcutsViewModel>().Shortcutscount)));
            var screen = app.Do(_ => app.Vm<EditShortcutsViewModel>().SaveShortcutsCommand.Execute(null));
            AppFixture.Sees(screen, "[PopUpErrorMessage]");
            screen = app.Tap("Ok");
            AppFixture.Sees(screen, "[EditShortcuts]");
            Assert.DoesNotContain("[PopUpErrorMessage]", screen);

            app.Do(_ => app.Vm<EditShortcutsViewModel>().AddShorcutsCommand.Execute(medicines));
            AppFixture.Sees(app.Do(_ => app.Vm<EditShortcutsViewModel>().SaveShortcutsCommand.Execute(null)), "[Dashboard]");
            var saved = app.Phone.Run(async () => (await new IO.Swagger.Api.ShortcutsApi().GetUserShortcutsAsyncWithHttpInfo(Guid.Parse(CacheStorageHelper.SelectedProfileId()))).Data);
            Assert.Equal(6, saved.Shortcuts.Count(s => s.IsSelected == true));
        }
    }
}
