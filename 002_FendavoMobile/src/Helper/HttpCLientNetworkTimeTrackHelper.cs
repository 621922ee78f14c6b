/*
 * Measures how long HTTP downloads take and reports it. GetWithTimeInfo times a string GET and
 * sends the URL, elapsed time and current account details to AppCenterHelper as a metric event.
 * GetInternetSpeedOnSpecificDevice downloads one page and returns its throughput as a text label.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Helper
{
    public class HttpCLientNetworkTimeTrackHelper
    {
        public static async Task<string> GetWithTimeInfo(HttpClient httpClient, string url)
        {
            // Timing starts before the request, so it covers connection setup, server time and the
            // full body download; if the GET throws, the exception reaches the caller and no event
            // is sent.
            var stopWatch = Stopwatch.StartNew();
            var response = await httpClient.GetStringAsync(url);
            Dictionary<string, string> dictionaryTimeTrack = new Dictionary<string, string>();
            dictionaryTimeTrack.Add("url", url);
            dictionaryTimeTrack.Add("requestTiming", stopWatch.Elapsed.ToString());
            dictionaryTimeTrack.Add("accountId", CacheStorageHelper.SelectedProfileId());
            dictionaryTimeTrack.Add("accountEmail", CacheStorageHelper.LoggedInEmailID);
            stopWatch.Stop();
            AppCenterHelper.AddEventsMetricsForResponsesTimes(AppCenterTypeTrack.HttpClientTimeTrack, dictionaryTimeTrack);

            return response;
        }

        public static async Task<string> GetInternetSpeedOnSpecificDevice()
        {
            DateTime dt1 = DateTime.Now;
            string speedConnection = string.Empty;
            try
            {
                HttpClient webClient = new HttpClient();
                //Specify connection to download from
                var data = await webClient.GetByteArrayAsync((System.Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") ?? "https://www.speedcheck.example/") + "en/");
                DateTime dt2 = DateTime.Now;
                //(kb/s)
                speedConnection = "ConnectionSpeed: (kb/s) " + (Math.Round(((data.Length / 1024) / (dt2 - dt1).TotalSeconds), 2)).ToString();
                return speedConnection;
            }
            catch (Exception ex)
            {
                // Any failure comes back as a label rather than an exception.
                speedConnection = "ConnectionSpeed:Unknown Exception-" + ex.Message;
                return speedConnection;
            }
        }
    }
}
