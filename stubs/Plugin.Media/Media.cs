// Stand-in for Plugin.Media: taking or picking a photo or video answers with the next path in
// CrossMedia.Files (filled by the device host or a test); an empty queue or a null entry means the user cancelled.
using System.Collections.Concurrent;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum CameraDevice { Rear, Front }

    public enum PhotoSize { Small, Medium, Large, Full }

    public enum VideoQuality { Low, Medium, High }

    public class PickMediaOptions
    {
        public int CompressionQuality { get; set; } = 100;
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public class StoreCameraMediaOptions
    {
        public CameraDevice DefaultCamera { get; set; }
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
        public VideoQuality Quality { get; set; } = VideoQuality.High;
    }

    public sealed class MediaFile : IDisposable
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose() { }
    }

    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsTakeVideoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
        Task<MediaFile> TakeVideoAsync(StoreVideoOptions options);
        Task<MediaFile> PickVideoAsync();
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new Device();

        /// <summary>The files the user takes or picks next, in order; a null entry or an empty queue = cancelled.</summary>
        public static ConcurrentQueue<string> Files { get; } = new();

        sealed class Device : IMedia
        {
            public bool IsCameraAvailable => true;
            public bool IsTakePhotoSupported => true;
            public bool IsTakeVideoSupported => true;

            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Next();
            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Next();
            public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options) => Next();
            public Task<MediaFile> PickVideoAsync() => Next();

            static Task<MediaFile> Next() =>
                Task.FromResult(Files.TryDequeue(out var path) && path != null ? new MediaFile(System.IO.Path.GetFullPath(path)) : null);
        }
    }
}
