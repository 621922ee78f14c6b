using SQLite;

namespace LocalStorage.Module.Persistence
{
    /// <summary>
    /// Supplies the SQLite connection resolved through the dependency service by the storage
    /// manager.
    /// </summary>
    public interface ISQLiteDB
    {
        SQLiteAsyncConnection GetConnection();
    }
}
