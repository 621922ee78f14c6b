namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Registered with the container for the platform's alarm receiver; shared code asks nothing of it.
    /// </summary>
    public class AlarmHandler
    {
    }
}
