/*
 * DownloadFile returns nothing, so the only declared output channel is OnFileDownloaded.
 */
using System;

namespace Fendavo.Mobile.IServices
{
    public interface IDownloader
    {
        void DownloadFile(string url, string folder, string token);

        event EventHandler<DownloadEventArgs> OnFileDownloaded;
    }
}
