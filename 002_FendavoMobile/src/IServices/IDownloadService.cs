/*
 * Downloads from a URL under a file name with an auth token, reporting progress as double and
 * taking a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Fendavo.Mobile.IServices
{
    public interface IDownloadService
    {
        Task DownloadFileAsync(string url, IProgress<double> progress, CancellationToken token, string authtoken, string filename);
    }
}
