/*
 * Carries one file's name, extension, source and path, with room for its content both as a byte
 * array and as a stream.
 */
namespace Fendavo.Mobile.Models
{
    public class FileDetails
    {
        public string FileName { get; set; }
        public byte[] FileBytes { get; set; }
        public string FileSource { get; set; }
        public string FileExtension { get; set; }
        public string Path { get; set; }
        public Stream FileStream { get; set; }
    }

}
