using System.IO;

namespace Fendavo.Mobile.IServices
{
    /// <summary>
    /// Platform file-system access for storage paths and reading files.
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Gets the external storage directory.
        /// </summary>
        /// <returns>The external storage directory.</returns>
        string GetExternalStorageDirectory();

        /// <summary>
        /// Gets the directory of the local storage.
        /// </summary>
        string GetStorageFolderPath();

        /// <summary>
        /// The caller owns the returned stream and must dispose it.
        /// </summary>
        Stream OpenStream(string path);
    }
}
