/*
 * Supplies a base URL string through one parameterless Get call.
 */
namespace Fendavo.Mobile.IServices
{
    public interface IBaseUrl
    {
        string Get();
    }
}
