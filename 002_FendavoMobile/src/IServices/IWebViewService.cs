/*
 * Opens a URL through a single call that returns nothing.
 */
namespace Fendavo.Mobile.IServices
{
    public interface IWebViewService
    {
        void OpenUrl(string url);
    }
}
