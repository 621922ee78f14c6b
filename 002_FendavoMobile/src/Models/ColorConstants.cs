/*
 * Hex color codes kept as compile-time constants, so each use is copied into the calling code when
 * it is compiled.
 */
namespace Fendavo.Mobile.Models
{
    public class ColorConstants
    {
        public const string PrimaryColor = "#43BFB5";
        public const string BorderColor = "#dcdcdc";
        public const string BlackColor = "#000000";
        public const string TextDefaultColor = "#4e4e4e";
    }
}
