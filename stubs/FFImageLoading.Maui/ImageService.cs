// Stands in for FFImageLoading: the image service, its configuration (the HttpClient images are loaded with) and ServiceHelper.
using FFImageLoading.Config;

namespace FFImageLoading.Config
{
    public interface IConfiguration
    {
        HttpClient HttpClient { get; set; }
    }

    public class Configuration : IConfiguration
    {
        public HttpClient HttpClient { get; set; }
    }
}

namespace FFImageLoading
{
    public interface IImageService
    {
        IConfiguration Config { get; }

        /// <summary>Replaces the process-wide configuration: later image loads use its HttpClient.</summary>
        void Initialize(IConfiguration configuration);
    }

    public class ImageService : IImageService
    {
        public IConfiguration Config { get; private set; } = new Configuration { HttpClient = new HttpClient() };

        public void Initialize(IConfiguration configuration) => Config = configuration;
    }
}

namespace FFImageLoading.Helpers
{
    public static class ServiceHelper
    {
        static readonly IImageService DefaultImageService = new ImageService();

        /// <summary>The app's registered service, else the library's own image service.</summary>
        public static T GetService<T>()
        {
            if (IPlatformApplication.Current?.Services?.GetService(typeof(T)) is T service)
                return service;
            return DefaultImageService is T imageService ? imageService : default;
        }
    }
}
