/*
 * Exposes a boolean time-format query and a date format string.
 */
namespace Fendavo.Mobile.IServices
{
    public interface IDateTimeFormat
    {

        bool GetTimeFormat();

        string DateInFormat();
    }
}
