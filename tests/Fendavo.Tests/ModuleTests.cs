using CosmosStorageSDK.Module.Services;
using CosmosStorageSDK.Module.Services.Models;
using LocalStorage.Module.Persistence;
using LocalStorage.Module.Services;
using SQLite;

namespace Fendavo.Tests
{
    public class CosmosStorageTests
    {
        [Fact]
        public async Task InsertedRecordIsFoundByAccountIdWithItsPairingKey()
        {
            var accountId = Guid.NewGuid().ToString();
            var key = await CosmosServiceManager.Instance.InsertingUserRecord(new QrDataModel { AccountId = accountId, Paringkey = "set-by-caller" });

            Assert.False(string.IsNullOrEmpty(key));
            Assert.NotEqual("set-by-caller", key);
            var record = await CosmosServiceManager.Instance.GettingUserRecordByAccountId(accountId);
            Assert.Equal(key, record.Paringkey);
            Assert.True(record.ShowQrme);
            Assert.Equal(key, await CosmosServiceManager.Instance.GettingUserPairingKeyByAccountId(accountId));

            record.ShowQrme = false;
            await CosmosServiceManager.Instance.UpdatingUserRecord(record);
            Assert.False((await CosmosServiceManager.Instance.GettingUserRecordByAccountId(accountId)).ShowQrme);
        }

        [Fact]
        public async Task MissingAccountGivesEmptyRecordAndEmptyKey()
        {
            var record = await CosmosServiceManager.Instance.GettingUserRecordByAccountId("no-such-account");

            Assert.Null(record.AccountId);
            Assert.Equal(Guid.Empty, record.id);
            Assert.Equal(string.Empty, await CosmosServiceManager.Instance.GettingUserPairingKeyByAccountId("no-such-account"));
        }
    }

    public class LocalStorageTests
    {
        public class StoredSetting
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }
            public string Value { get; set; }
        }

        public class NeverStored
        {
            [PrimaryKey]
            public int Id { get; set; }
        }

        public LocalStorageTests()
        {
            TestEssentials.InstallFileSystem();
            DependencyService.Register<ISQLiteDB, SQLiteDB>();
        }

        [Fact]
        public async Task KeepsOneRowPerModelTypeAndASecondInsertReplacesTheFirst()
        {
            Assert.True(await LocalStorageServiceManager.Instance.InsertTableContentAsync(new StoredSetting { Value = "first" }));
            Assert.True(await LocalStorageServiceManager.Instance.InsertTableContentAsync(new StoredSetting { Value = "second" }));

            Assert.Equal("second", (await LocalStorageServiceManager.Instance.GetTableContentAsync<StoredSetting>()).Value);
            var connection = new SQLiteDB().GetConnection();
            Assert.Equal(1, await connection.Table<StoredSetting>().CountAsync());
        }

        [Fact]
        public async Task EmptyTableGivesDefault()
        {
            Assert.Null(await LocalStorageServiceManager.Instance.GetTableContentAsync<NeverStored>());
        }
    }
}
