/*
 * Returns a device identifier string through one parameterless method.
 */
namespace Fendavo.Mobile.IServices
{
    public interface IDeviceInfo
    {
        string GetDeviceID();
    }
}
