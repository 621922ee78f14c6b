/*
 * Streams an authenticated HTTP download into a file in the folder supplied by IFileService,
 * reporting percentage progress as chunks arrive. One HttpClient lives as long as the service, and
 * its default headers are reset on each call. The body is copied only after storage-read
 * permission ends up granted. Otherwise the method returns without writing a file and without
 * raising an error.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;

namespace Fendavo.Mobile.Services
{
    public class DownloadService : IDownloadService
    {
        private HttpClient _client;
        /// <summary>
        /// This is the largest chunk taken from the response stream in one loop pass.
        /// </summary>
        int bufferSize = 4095;
        private readonly IFileService _fileService;
        public DownloadService(IFileService fileService)
        {
            _client = new HttpClient();
            _fileService = fileService;
        }
        public async Task DownloadFileAsync(string url, IProgress<double> progress, System.Threading.CancellationToken token, string authtoken, string filename)
        {
            try
            {
                
                // These headers sit on the shared client, not on a single request, so they carry
                // into later calls until they are set again here.
                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authtoken);
                // The old value is removed first because Add on an existing header name adds a
                // second value instead of replacing it.
                _client.DefaultRequestHeaders.Remove("Ocp-Apim-Subscription-Key");
                _client.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", "YOUR_APIM_SUBSCRIPTION_KEY");
                // ResponseHeadersRead returns as soon as the headers arrive, so the body is
                // streamed by the loop below rather than buffered whole. A non-success status
                // throws, and the catch then logs and rethrows it.
                var response = await _client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, token);
                response.EnsureSuccessStatusCode();

                // The server's Content-Disposition name, with its quotes trimmed, takes priority
                // over the caller's filename. Path.GetFileName below keeps only the last segment
                // of whichever name is used.
                var fileName = response.Content.Headers?.ContentDisposition?.FileName?.Trim('"') ?? filename;
                // Without a Content-Length header, totalData stays -1 and no progress is ever
                // reported, but the file is still written.
                long totalData = response.Content.Headers.ContentLength ?? -1L;
                bool canSendProgress = totalData != -1 && progress != null;

                // Permission is requested even when it is already granted. A granted result from
                // either request upgrades status.
                var status = await Permissions.CheckStatusAsync<Permissions.StorageRead>();

                if (await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted)
                    status = PermissionStatus.Granted;

                if (status != PermissionStatus.Granted)
                {
                    if (await Permissions.RequestAsync<Permissions.StorageRead>() == PermissionStatus.Granted)
                        status = PermissionStatus.Granted;
                }

                if (status == PermissionStatus.Granted)
                {
                    var folderpath = string.Empty;
                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        folderpath = Path.Combine(_fileService.GetStorageFolderPath(), Path.GetFileName(fileName));
                    }
                    else
                    {
                        folderpath = Path.Combine(_fileService.GetStorageFolderPath(), Path.GetFileName(fileName));
                    }


                    // The using blocks dispose both the file stream and the network stream when
                    // the loop ends or throws.
                    using (var destinationStream = _fileService.OpenStream(folderpath))
                    using (var contentStream = await response.Content.ReadAsStreamAsync())
                    {
                        var totalRead = 0L;
                        var buffer = new byte[bufferSize];
                        var isMoreDataToRead = true;

                        do
                        {
                            token.ThrowIfCancellationRequested();

                            // A read returning 0 bytes marks the end of the stream. Cancellation
                            // is checked before each read and is also passed into the read.
                            var read = await contentStream.ReadAsync(buffer, 0, buffer.Length, token);

                            if (read == 0)
                            {
                                isMoreDataToRead = false;
                            }
                            else
                            {
                                await destinationStream.WriteAsync(buffer, 0, read);

                                totalRead += read;

                                if (canSendProgress)
                                {
                                    // Multiplying by 1d avoids integer division. For example, 8190
                                    // of 16380 bytes read gives 8190 / 16380 * 100 = 50.
                                    progress.Report((totalRead * 1d) / (totalData * 1d) * 100);
                                }
                            }
                        }
                        while (isMoreDataToRead);
                    }       
                }
            }
            catch (System.Exception ex)
            {
                // Every failure, including cancellation, is logged and handed on, so the caller
                // can tell a missing or partial file from a finished one.
                AppCenterHelper.TrackCrashes(ex, "DownloadService", "DownloadFileAsync");
                throw;
            }
        }       
    }
}
