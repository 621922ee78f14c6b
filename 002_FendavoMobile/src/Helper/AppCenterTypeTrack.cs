namespace Fendavo.Mobile.Helper
{
    /// <summary>
    /// Names of the metrics tracked with AppCenter.
    /// </summary>
    public static class AppCenterTypeTrack
    {
        public const string HttpClientTimeTrack = "HttpClientTimeTrack";
    }
}
