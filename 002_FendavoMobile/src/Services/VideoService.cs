using System.IO;
using Fendavo.Mobile.IServices;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Prepares a picked video for upload. No video encoder is available off the device, so the
    /// video is passed on as it is, read from the start.
    /// </summary>
    public class VideoService : IVideoService
    {
        public Stream Compress(string sourceFilePath, Stream stream)
        {
            var copy = new MemoryStream();
            (stream ?? File.OpenRead(sourceFilePath)).CopyTo(copy);
            copy.Position = 0;
            return copy;
        }
    }
}
