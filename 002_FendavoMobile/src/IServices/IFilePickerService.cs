/*
 * Selects photos, videos or documents and returns each as a FileDetails. Photo and video selection
 * take a FilePickerService.TypeEnum, while document selection takes none. It also writes files
 * into a download folder, either from a URI or from bytes, with success reported as a bool.
 */
using Fendavo.Mobile.Services;
using System.Threading.Tasks;

namespace Fendavo.Mobile.IServices
{
    public interface IFilePickerService
    {
        Task<Models.FileDetails> SelectPhoto(FilePickerService.TypeEnum type);

        Task<Models.FileDetails> SelectDocument();

        Task<Models.FileDetails> SelectVideo(FilePickerService.TypeEnum type);
        Task<bool> DownloadFile(string downloadFolder, string fileUri, string fileName);
        Task<bool> SaveFile(string downloadFolder, byte[] file, string fileName);
    }
}
