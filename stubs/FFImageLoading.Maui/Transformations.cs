// Stands in for FFImageLoading: image transformations (the circle clip with an optional border).
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
        /// <summary>Identifies the transformation and its settings (part of the cache key).</summary>
        string Key { get; }
    }
}

namespace FFImageLoading.Transformations
{
    /// <summary>Clips the image to a circle, with a border of BorderSize in BorderHexColor.</summary>
    public class CircleTransformation : Work.ITransformation
    {
        public CircleTransformation() : this(0d, null) { }

        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        public double BorderSize { get; set; }

        public string BorderHexColor { get; set; }

        public string Key => $"CircleTransformation,borderSize={BorderSize},borderHexColor={BorderHexColor}";
    }
}
