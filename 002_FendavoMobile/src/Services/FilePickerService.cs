/*
 * Lets the user choose or capture photos, videos and documents, and saves byte arrays through a
 * file-save dialog. Each chosen item is packed into a FileDetails with its path, name and
 * extension, plus its bytes for media. SelectPhoto and SelectVideo first secure runtime
 * permissions, then call one of the private capture or pick helpers, and copy the resulting
 * MediaFile before disposing it. SelectDocument uses the MAUI file picker and hands back an open
 * read stream rather than bytes. FileService supplies app-data folders and file streams, and its
 * own SelectDocument uploads the picked file as multipart form data before returning its details.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;
using Plugin.FilePicker.Abstractions;
using Plugin.Media.Abstractions;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using System.Linq;
using Fendavo.Mobile.IServices;
using Plugin.FilePicker;
using Plugin.Media;
using System.Net;

namespace Fendavo.Mobile.Services
{
    public class FilePickerService : IFilePickerService
    {
        /// <summary>
        /// Several names are aliases that share one value. Gallery, GalleryImage, Image, Photos and
        /// SelectImage all equal PickPhoto (0), and Camera and CameraImage equal TakePhoto (1), so
        /// comparisons against the base members also match these aliases.
        /// </summary>
        public enum TypeEnum
        {
            PickPhoto = 0,
            TakePhoto = 1,
            PickVideo = 2,
            TakeVideo = 3,
            Gallery = PickPhoto,
            GalleryImage = PickPhoto,
            Image = PickPhoto,
            Photos = PickPhoto,
            SelectImage = PickPhoto,
            Camera = TakePhoto,
            CameraImage = TakePhoto,
        }

        /// <summary>
        /// Returns null when a permission is refused, the camera is missing or nothing is chosen.
        /// Only PickPhoto or one of its aliases takes the gallery branch. Every other value,
        /// including the video members, goes through the camera checks. After that, TakePhoto
        /// captures a photo and any other value picks one from the gallery.
        /// </summary>
        public async Task<FileDetails> SelectPhoto(TypeEnum type)
        {
            FileDetails imageDetails = new FileDetails();
            PermissionStatus status;

            if (type == TypeEnum.PickPhoto)
            {
                // The checked status is replaced by Granted when the request succeeds. Otherwise a
                // second request below is the last chance before the method gives up with null.
                status = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                if (await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted)
                    status = PermissionStatus.Granted;

                if (status != PermissionStatus.Granted)
                {
                    if (await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted)
                    {
                        status = PermissionStatus.Granted;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else
            {
                // Capture needs both a camera and plugin support for taking photos. Without
                // either, the method returns null before asking for any permission.
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    return null;
                }
                // Storage read permission and then camera permission are each requested once.
                // Refusing either returns null at once, so the combined status below is reached
                // only with both granted.
                await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                if (await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted)
                {
                    status = PermissionStatus.Granted;
                }
                else
                {
                    return null;
                }
                await Permissions.CheckStatusAsync<Permissions.Camera>();
                PermissionStatus cameraStatus;
                if (await Permissions.RequestAsync<Permissions.Camera>() == PermissionStatus.Granted)
                {
                    cameraStatus = PermissionStatus.Granted;
                }
                else
                {
                    return null;
                }

                status = (cameraStatus == PermissionStatus.Granted && status == PermissionStatus.Granted) ? PermissionStatus.Granted : PermissionStatus.Denied;


            }
            if (status == PermissionStatus.Granted)
            {
                MediaFile file;

                if (type == TypeEnum.TakePhoto)
                {
                    file = await TakePhoto();
                }
                else
                {
                    file = await PickPhoto();

                }
                try
                {
                    if (file == null)
                    {
                        return null;
                    }
                    // Worked example: the path /storage/emulated/0/DCIM/IMG_01.jpg splits to
                    // IMG_01.jpg, which gives FileName IMG_01 and FileExtension jpg with the dot
                    // removed.
                    imageDetails.FileSource = file.Path;
                    string pathAsFilename = file.Path.Split('/').LastOrDefault();
                    imageDetails.FileName = Path.GetFileNameWithoutExtension(pathAsFilename);
                    imageDetails.FileExtension = Path.GetExtension(pathAsFilename).Replace(".", "");
                    var stream = file.GetStream();

                    // The length goes through int.Parse, so a stream longer than int.MaxValue
                    // bytes throws OverflowException. The byte array below is sized to this
                    // length.
                    int length = int.Parse(stream.Length.ToString());

                    imageDetails.FileBytes = new byte[length];

                    stream.Read(imageDetails.FileBytes, 0, length);
                    imageDetails.Path = file.Path;
                    // FileStream gets a second stream taken from the file, separate from the one
                    // read into FileBytes above.
                    imageDetails.FileStream = file.GetStream();
                    return imageDetails;
                }
                finally
                {
                    // The MediaFile is disposed on every exit from the try block, including the
                    // early null return and any exception while reading.
                    if (file != null)
                        file.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Picks any document through the MAUI picker after securing storage read permission.
        /// FileBytes is left unset, and the caller instead receives an open read stream in
        /// FileStream, which it then owns.
        /// </summary>
        public async Task<FileDetails> SelectDocument()
        {
            FileDetails documentDetails = new FileDetails();
            PermissionStatus status;

            status = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
            // If storage read is not already granted, a single request decides, and refusal
            // returns null.
            if (status != PermissionStatus.Granted)
            {
                if (await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted)
                {
                    status = PermissionStatus.Granted;
                }
                else
                {
                    return null;
                }
            }

            // This further request's result is ignored. Status already holds Granted at this
            // point, so the check below always passes.
            await Permissions.RequestAsync<Permissions.StorageRead>();

            if (status == PermissionStatus.Granted)
            {


                // Null options let the picker accept any file type. A cancelled pick, or a result
                // without a file name, returns null.
                var file = await Microsoft.Maui.Storage.FilePicker.PickAsync(null);
                if (file == null || string.IsNullOrEmpty(file.FileName))
                {
                    return null;
                }



                // FileSource is set to a fixed image name for every document, not to the picked
                // file's path.
                documentDetails.FileSource = "download.png";
                string filename = Path.GetFileNameWithoutExtension(file.FileName);


                string ext = Path.GetExtension(file.FileName).Replace(".", "");
                // Name and extension come from FileName when it has an extension; otherwise both
                // come from the last segment of FullPath. For example, FileName report with a
                // FullPath ending in /report.pdf gives FileName report and FileExtension pdf.
                documentDetails.FileName = (!string.IsNullOrEmpty(ext)) ? filename : Path.GetFileNameWithoutExtension(file.FullPath.Split('/').LastOrDefault());
                documentDetails.FileExtension = (!string.IsNullOrEmpty(ext)) ? ext : Path.GetExtension(file.FullPath.Split('/').LastOrDefault()).Replace(".", "");
                documentDetails.Path = file.FullPath;
                documentDetails.FileStream = await file.OpenReadAsync();

                return documentDetails;
            }
            return null;
        }

        /// <summary>
        /// Follows the same permission and selection flow as SelectPhoto, with two differences:
        /// capture also needs microphone permission, and picked videos are compressed before their
        /// bytes are read. Only PickVideo takes the gallery permission branch. Path and FileStream
        /// are not filled here.
        /// </summary>
        public async Task<FileDetails> SelectVideo(TypeEnum type)
        {

            FileDetails imageDetails = new FileDetails();
            PermissionStatus status;

            if (type == TypeEnum.PickVideo)
            {
                status = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                await Permissions.RequestAsync<Permissions.StorageRead>();

                if (status != PermissionStatus.Granted)
                {
                    if (await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted)
                    {
                        status = PermissionStatus.Granted;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else
            {
                // Capture needs a camera and plugin support for video; without either, null is
                // returned before any permission request.
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakeVideoSupported)
                {
                    return null;
                }
                await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                var granded = await Permissions.RequestAsync<Permissions.StorageRead>();
                if (granded == PermissionStatus.Granted)
                {
                    status = PermissionStatus.Granted;
                }
                else
                {
                    return null;
                }
                await Permissions.CheckStatusAsync<Permissions.Camera>();
                PermissionStatus cameraStatus;
                if (await Permissions.RequestAsync<Permissions.Camera>() == PermissionStatus.Granted)
                {
                    cameraStatus = PermissionStatus.Granted;
                }
                else
                {
                    return null;
                }

                // This Camera status check discards its result. The microphone request that
                // follows is what decides, and refusing it returns null.
                await Permissions.CheckStatusAsync<Permissions.Camera>();
                PermissionStatus microphoneStatus;
                if (await Permissions.RequestAsync<Permissions.Microphone>() == PermissionStatus.Granted)
                {
                    microphoneStatus = PermissionStatus.Granted;
                }
                else
                {
                    return null;
                }

                status = (cameraStatus == PermissionStatus.Granted && status == PermissionStatus.Granted && microphoneStatus == PermissionStatus.Granted) ? PermissionStatus.Granted : PermissionStatus.Denied;


            }
            if (status == PermissionStatus.Granted)
            {
                MediaFile file;

                if (type == TypeEnum.TakeVideo)
                {
                    file = await TakeVideo();
                }
                else
                {
                    file = await PickVideo();
                }
                try
                {
                    if (file == null)
                    {
                        return null;
                    }
                    imageDetails.FileSource = file.Path;
                    string pathAsFilename = file.Path.Split('/').LastOrDefault();
                    imageDetails.FileName = Path.GetFileNameWithoutExtension(pathAsFilename);
                    imageDetails.FileExtension = Path.GetExtension(pathAsFilename).Replace(".", "");


                    Stream stream = null;
                    // A captured video is read as recorded. Any other choice passes its path and
                    // stream to the IVideoService resolved from the app, and the stream that
                    // service returns is the one read into FileBytes.
                    if (type == TypeEnum.TakeVideo)
                    {
                        stream = file.GetStream();
                    }
                    else
                    {
                        stream = App.RetrieveService<IVideoService>().Compress(file.Path, file.GetStream());
                    }


                    // As with photos, a length above int.MaxValue makes int.Parse throw
                    // OverflowException.
                    int length = int.Parse(stream.Length.ToString());

                    // FileBytes is sized from the stream's length, and the Read below fills it
                    // with the stream's bytes.
                    imageDetails.FileBytes = new byte[length];

                    stream.Read(imageDetails.FileBytes, 0, length);

                    return imageDetails;
                }
                finally
                {
                    if (file != null)
                        file.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Downloads the whole resource into memory with WebClient, then offers it through the file
        /// picker plugin's save step under fileName. The returned bool is the plugin's result, and
        /// download errors propagate to the caller.
        /// </summary>
        public async Task<bool> DownloadFile(string downloadFolder, string fileUri, string fileName)
        {
            using (var webClient = new WebClient())
            {
                var filebytes = await webClient.DownloadDataTaskAsync(fileUri);
                FileData fileData = new FileData()
                {
                    DataArray = filebytes,
                    FileName = fileName
                };
                return await CrossFilePicker.Current.SaveFile(fileData);

            }

        }

        /// <summary>
        /// Performs the same save step as DownloadFile, for bytes the caller already holds.
        /// </summary>
        public async Task<bool> SaveFile(string downloadFolder, byte[] file, string fileName)
        {
            FileData fileData = new FileData()
            {
                DataArray = file,
                FileName = fileName
            };
            return await CrossFilePicker.Current.SaveFile(fileData);
        }

        #region private methods
        /// <summary>
        /// A captured photo uses the plugin's Small size with CompressionQuality 100, while
        /// PickPhoto requests Medium, so captured and picked images can differ in size.
        /// </summary>
        private async Task<MediaFile> TakePhoto()
        {
            return await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
            {
                DefaultCamera = CameraDevice.Rear,
                PhotoSize = PhotoSize.Small,
                CompressionQuality = 100
            });
        }

        private async Task<MediaFile> PickPhoto()
        {
            return await CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
            {
                CompressionQuality = 100,
                PhotoSize = Plugin.Media.Abstractions.PhotoSize.Medium
            });

        }


        /// <summary>
        /// A captured video uses medium quality with CompressionQuality 30. PickVideo passes no
        /// options, and picked videos instead go through the IVideoService compression in
        /// SelectVideo.
        /// </summary>
        private async Task<MediaFile> TakeVideo()
        {
            return await CrossMedia.Current.TakeVideoAsync(new Plugin.Media.Abstractions.StoreVideoOptions
            {
                DefaultCamera = CameraDevice.Rear,
                PhotoSize = PhotoSize.Small,
                Quality = VideoQuality.Medium,
                CompressionQuality = 30
            });
        }

        private async Task<MediaFile> PickVideo()
        {
            return await CrossMedia.Current.PickVideoAsync();

        }
        #endregion
    }

    /// <summary>
    /// Provides app-data folder paths, writable file streams, and a document picker that uploads
    /// the chosen file before describing it.
    /// </summary>
    public class FileService : INewFileService, IFileService
    {
        /// <summary>
        /// The folder downloads are saved to, made when missing.
        /// </summary>
        public string GetExternalStorageDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(FileSystem.AppDataDirectory, "Download")).FullName;
        }

        public string GetStorageFolderPath()
        {
            // CreateDirectory leaves an existing folder as it is, so repeated calls return the
            // same full path.
            return Directory.CreateDirectory(FileSystem.AppDataDirectory).FullName;
        }

        /// <summary>
        /// A new, empty file at path to write to.
        /// </summary>
        public Stream OpenStream(string path)
        {
            // Parent folders are created first so that File.Create does not fail on a missing
            // directory. The caller owns the returned stream and must dispose it.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return File.Create(path);
        }

        /// <summary>
        /// Picks a file, uploads its bytes, and returns its details only after the server answers
        /// with a success status. A cancelled pick, an error status or any exception, such as a
        /// network failure or timeout, all give null. Unlike the picker-based SelectDocument above,
        /// this method fills FileBytes and leaves FileStream unset.
        /// </summary>
        public async Task<FileDetails> SelectDocument(string Title)
        {
            FileDetails documentDetails = new FileDetails();
            try
            {

                var fileData = await CrossFilePicker.Current.PickFile();
                if (fileData == null)
                {
                    return null;
                }
                var content = new MultipartFormDataContent();

                // Streams the picked file's bytes. The stream is read during PostAsync
                // and is not explicitly disposed here.
                var fileContent = new StreamContent(new MemoryStream(fileData.DataArray));
                // The file is sent under the form field name file, with the bare file name.
                content.Add(fileContent, "file", Path.GetFileName(fileData.FileName));
                var Base_URL = "https://records-api.example/api/v1/MedicalCases/AddRecordNew";

                var result = "";
                using (var _client = new HttpClient())
                {
                    // The 30-minute timeout replaces HttpClient's 100-second default, which leaves
                    // room for large uploads.
                    _client.Timeout = TimeSpan.FromMinutes(30);


                    HttpResponseMessage msg = await _client.PostAsync(Base_URL, content);

                    // The response body is read but not checked. Null is returned when the server
                    // sent an error status.
                    result = await msg.Content.ReadAsStringAsync();
                    if (!msg.IsSuccessStatusCode)
                    {
                        return null;
                    }

                    documentDetails.FileBytes = fileData.DataArray;
                    documentDetails.FileSource = "download.png";
                    string filename = Path.GetFileNameWithoutExtension(fileData.FileName);


                    string ext = Path.GetExtension(fileData.FileName).Replace(".", "");
                    // Uses the same extension fallback as the picker-based SelectDocument, taking
                    // the last segment after '/' of the picked FileName.
                    documentDetails.FileName = (!string.IsNullOrEmpty(ext)) ? filename : Path.GetFileNameWithoutExtension(fileData.FileName.Split('/').LastOrDefault());
                    documentDetails.FileExtension = (!string.IsNullOrEmpty(ext)) ? ext : Path.GetExtension(fileData.FileName.Split('/').LastOrDefault()).Replace(".", "");

                    return documentDetails;
                }

            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
