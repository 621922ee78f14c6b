// Stand-in for Plugin.FilePicker: PickFile answers with the next path in CrossFilePicker.Files (filled by the
// device host or a test; an empty queue or a null entry = cancelled); SaveFile writes into CrossFilePicker.SaveFolder.
using System.Collections.Concurrent;
using Plugin.FilePicker.Abstractions;

namespace Plugin.FilePicker.Abstractions
{
    public class FileData
    {
        public byte[] DataArray { get; set; }
        public string FileName { get; set; }
    }

    public interface IFilePicker
    {
        Task<FileData> PickFile();
        Task<bool> SaveFile(FileData fileToSave);
    }
}

namespace Plugin.FilePicker
{
    public static class CrossFilePicker
    {
        public static IFilePicker Current { get; } = new Picker();

        /// <summary>The files the user picks next, in order; a null entry or an empty queue = cancelled.</summary>
        public static ConcurrentQueue<string> Files { get; } = new();

        /// <summary>Where saved files go (the phone's downloads folder).</summary>
        public static string SaveFolder { get; set; } = Path.Combine(Path.GetTempPath(), "Downloads");

        sealed class Picker : IFilePicker
        {
            public async Task<FileData> PickFile()
            {
                if (!Files.TryDequeue(out var path) || path == null)
                    return null;
                path = Path.GetFullPath(path);
                return new FileData { DataArray = await File.ReadAllBytesAsync(path), FileName = Path.GetFileName(path) };
            }

            public async Task<bool> SaveFile(FileData fileToSave)
            {
                try
                {
                    Directory.CreateDirectory(SaveFolder);
                    await File.WriteAllBytesAsync(Path.Combine(SaveFolder, Path.GetFileName(fileToSave.FileName)), fileToSave.DataArray);
                    return true;
                }
                catch (IOException)
                {
                    return false;
                }
            }
        }
    }
}
