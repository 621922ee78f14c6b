using Fendavo.Mobile.Models.LS_Models;
using LocalStorage.Module.Persistence;
using LocalStorage.Module.Services;

namespace Fendavo.Tests
{
    /// <summary>Module 003 as the program joins it: the rule its job rests on. (Module 001 is kept by
    /// ProfileTests: the profile page makes the pairing key and reads it back.)</summary>
    public class ModuleTests : IClassFixture<AppFixture>
    {
        public ModuleTests(AppFixture app) { }

        [Fact]
        public void LocalStorageKeepsOneRowOfNotificationsAndAnEmptyTableGivesNone()
        {
            // The database the program registers, in the phone's data folder; nothing stored before sign-in.
            Assert.Null(LocalStorageServiceManager.Instance.GetTableContentAsync<LS_Notifications>().Result);

            Assert.True(LocalStorageServiceManager.Instance.InsertTableContentAsync(new LS_Notifications { UserNotifications = "[1,2]" }).Result);
            Assert.True(LocalStorageServiceManager.Instance.InsertTableContentAsync(new LS_Notifications { UserNotifications = "[3]" }).Result);

            Assert.Equal("[3]", LocalStorageServiceManager.Instance.GetTableContentAsync<LS_Notifications>().Result.UserNotifications);
            Assert.Equal(1, DependencyService.Get<ISQLiteDB>().GetConnection().Table<LS_Notifications>().CountAsync().Result);
        }
    }
}
