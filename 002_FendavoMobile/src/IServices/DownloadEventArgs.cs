using System;

namespace Fendavo.Mobile.IServices
{
    /// <summary>
    /// Tells whether a downloaded file was saved.
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        public bool FileSaved { get; set; }

        public DownloadEventArgs(bool fileSaved = false)
        {
            FileSaved = fileSaved;
        }
    }
}
