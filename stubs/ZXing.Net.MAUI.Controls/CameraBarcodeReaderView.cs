// Stand-in for ZXing.Net.Maui and ZXing.Net.Maui.Controls: the camera barcode view. No camera exists here, so the
// device host or a test shows it a picture (ShowToCamera); the picture is decoded with ZXing.Net and what is found
// is raised as BarcodesDetected, as the camera would.
using SkiaSharp;
using ZXing.Net.Maui;

namespace ZXing.Net.Maui
{
    [Flags]
    public enum BarcodeFormat { QrCode = ZXing.BarcodeFormat.QR_CODE }

    public class BarcodeReaderOptions
    {
        public BarcodeFormat Formats { get; set; }
        public bool AutoRotate { get; set; }
        public bool Multiple { get; set; }
    }

    public class BarcodeResult
    {
        public BarcodeResult(string value) => Value = value;

        public string Value { get; }
    }

    public class BarcodeDetectionEventArgs : EventArgs
    {
        public BarcodeDetectionEventArgs(BarcodeResult[] results) => Results = results;

        public BarcodeResult[] Results { get; }
    }
}

namespace ZXing.Net.Maui.Controls
{
    public class CameraBarcodeReaderView : View
    {
        public BarcodeReaderOptions Options { get; set; } = new();

        public event EventHandler<BarcodeDetectionEventArgs> BarcodesDetected;

        /// <summary>The camera sees the picture in imagePath: the barcodes decoded from it are raised and returned.</summary>
        public BarcodeResult[] ShowToCamera(string imagePath)
        {
            using var bitmap = SKBitmap.Decode(imagePath) ?? throw new ArgumentException("not a picture: " + imagePath);
            using var bgra = bitmap.Copy(SKColorType.Bgra8888);
            var source = new RGBLuminanceSource(bgra.Bytes, bgra.Width, bgra.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
            var reader = new BarcodeReaderGeneric { AutoRotate = Options.AutoRotate };
            if (Options.Formats != 0)
                reader.Options.PossibleFormats = Enum.GetValues<ZXing.BarcodeFormat>()
                    .Where(f => f != 0 && ((int)Options.Formats & (int)f) == (int)f).ToList();
            var found = Options.Multiple ? reader.DecodeMultiple(source) : reader.Decode(source) is { } one ? new[] { one } : null;
            var results = (found ?? Array.Empty<Result>()).Select(r => new BarcodeResult(r.Text)).ToArray();
            if (results.Length > 0)
                BarcodesDetected?.Invoke(this, new BarcodeDetectionEventArgs(results));
            return results;
        }
    }
}
