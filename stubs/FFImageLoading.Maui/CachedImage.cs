// Stands in for FFImageLoading.Maui: CachedImage, an Image with placeholders, downsampling and transformations set.
using FFImageLoading.Cache;
using FFImageLoading.Work;

namespace FFImageLoading.Maui
{
    /// <summary>An Image (Source as usual) carrying the loading/error placeholders, downsample height, cache type and transformations.</summary>
    public class CachedImage : Image
    {
        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty DownsampleHeightProperty =
            BindableProperty.Create(nameof(DownsampleHeight), typeof(double), typeof(CachedImage), 0d);

        public static readonly BindableProperty CacheTypeProperty =
            BindableProperty.Create(nameof(CacheType), typeof(CacheType), typeof(CachedImage), Cache.CacheType.All);

        public ImageSource LoadingPlaceholder { get => (ImageSource)GetValue(LoadingPlaceholderProperty); set => SetValue(LoadingPlaceholderProperty, value); }

        public ImageSource ErrorPlaceholder { get => (ImageSource)GetValue(ErrorPlaceholderProperty); set => SetValue(ErrorPlaceholderProperty, value); }

        public double DownsampleHeight { get => (double)GetValue(DownsampleHeightProperty); set => SetValue(DownsampleHeightProperty, value); }

        public CacheType CacheType { get => (CacheType)GetValue(CacheTypeProperty); set => SetValue(CacheTypeProperty, value); }

        /// <summary>Applied to the loaded image in order (e.g. a circle clip).</summary>
        public List<ITransformation> Transformations { get; } = new List<ITransformation>();
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType { Memory, Disk, All, None }
}
