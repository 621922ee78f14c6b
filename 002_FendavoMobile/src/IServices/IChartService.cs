/*
 * Handles chart files by name: saving an SfCartesianChart as an image, reading bytes, sending and
 * deleting.
 */
using Syncfusion.Maui.Charts;

namespace Fendavo.Mobile.IServices
{
    public interface IChartService
    {
        string SendFile(string filename);
        byte[] GetBytes(string filename);
        void SaveAsImage(string filename, SfCartesianChart chart);
        void DeleteFile(string filename);
    }
}
