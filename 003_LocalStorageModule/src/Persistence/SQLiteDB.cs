using SQLite;

namespace LocalStorage.Module.Persistence
{
    /// <summary>
    /// The app's local database: one SQLite file in the app data folder.
    /// </summary>
    public class SQLiteDB : ISQLiteDB
    {
        public const string DatabaseFileName = "LocalStorage.db3";

        public SQLiteAsyncConnection GetConnection()
        {
            return new SQLiteAsyncConnection(Path.Combine(FileSystem.AppDataDirectory, DatabaseFileName));
        }
    }
}
