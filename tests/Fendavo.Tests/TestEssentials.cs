using System.Runtime.CompilerServices;

namespace Fendavo.Tests
{
    /// <summary>
    /// What the phone gives a MAUI app that plain net10.0 leaves unimplemented: here, the app's folders.
    /// </summary>
    public static class TestEssentials
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "fendavo-tests-" + Environment.ProcessId);

        private class TestFileSystem : IFileSystem
        {
            public string CacheDirectory => Directory.CreateDirectory(Path.Combine(Root, "cache")).FullName;
            public string AppDataDirectory => Directory.CreateDirectory(Path.Combine(Root, "data")).FullName;
            public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(filename));
            public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(File.Exists(filename));
        }

        [UnsafeAccessor(UnsafeAccessorKind.StaticMethod, Name = "SetCurrent")]
        private static extern void SetFileSystem([UnsafeAccessorType("Microsoft.Maui.Storage.FileSystem, Microsoft.Maui.Essentials")] object _, IFileSystem implementation);

        public static void InstallFileSystem() => SetFileSystem(null, new TestFileSystem());
    }
}
