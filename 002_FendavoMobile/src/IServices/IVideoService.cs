/*
 * Compresses video from a source path and a stream, returning a Stream.
 */
using System.IO;

namespace Fendavo.Mobile.IServices
{
    public interface IVideoService
    {
        Stream Compress(string sourceFilePath, Stream stream);
    }
}
