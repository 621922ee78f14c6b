using System.IO;
using Fendavo.Mobile.IServices;
using Microsoft.Maui;
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Charts;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Saves chart pictures to the app's cache folder and hands them out for sharing.
    /// </summary>
    public class ChartService : IChartService
    {
        /// <summary>
        /// Full path of the saved chart picture named filename.
        /// </summary>
        public string SendFile(string filename)
        {
            return Path.Combine(FileSystem.CacheDirectory, filename);
        }

        public byte[] GetBytes(string filename)
        {
            var path = SendFile(filename);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// Captures the chart as a PNG into the cache folder (when the chart is on screen).
        /// </summary>
        public async void SaveAsImage(string filename, SfCartesianChart chart)
        {
            var shot = await chart.CaptureAsync();
            if (shot == null)
                return;
            using var file = File.Create(SendFile(filename));
            await shot.CopyToAsync(file);
        }

        public void DeleteFile(string filename)
        {
            var path = SendFile(filename);
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
