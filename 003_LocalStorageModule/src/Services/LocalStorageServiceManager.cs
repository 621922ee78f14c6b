using LocalStorage.Module.Persistence;
using SQLite;


namespace LocalStorage.Module.Services
{
    /// <summary>
    /// Keeps at most one stored row per model type; saving replaces any earlier row.
    /// </summary>
    public class LocalStorageServiceManager
    {
        private static readonly Lazy<LocalStorageServiceManager> instance = new Lazy<LocalStorageServiceManager>(() => new LocalStorageServiceManager());
        private SQLiteAsyncConnection _connection;

        public static LocalStorageServiceManager Instance => instance.Value;

        /// <summary>
        /// Fetches a fresh connection from the dependency service on every call and overwrites the
        /// cached field.
        /// </summary>
        private SQLiteAsyncConnection Connection()
        {
            _connection = DependencyService.Get<ISQLiteDB>().GetConnection();
            return _connection;
        }

        public async Task<TModel> GetTableContentAsync<TModel>() where TModel : new()
        {
            var connection = Connection();
            try
            {
                // Creating the table first lets a first read return the default instead of failing
                // on a missing table.
                await connection.CreateTableAsync<TModel>();
                return await connection.Table<TModel>().FirstOrDefaultAsync();
            }
            catch (Exception)
            {
                // Any read failure yields default, so null for reference models, indistinguishable
                // from an empty table.
                return default(TModel);
            }
            finally
            {
                await connection.CreateTableAsync<TModel>();
            }
        }

        public async Task<bool> InsertTableContentAsync<TModel>(TModel model) where TModel : new()
        {
            try
            {
                var connection = Connection();
                await connection.CreateTableAsync<TModel>();
                // Clearing before insert is what keeps the table to a single row.
                await connection.DeleteAllAsync<TModel>();
                int oResult = await connection.InsertAsync(model);
                await connection.CloseAsync();
                // True only when the insert reports at least one row added.
                if (oResult > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
