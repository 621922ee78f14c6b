/*
 * Defines a plain data class with one settable profile picture string.
 */
namespace Fendavo.Mobile.Views.Dashboard
{
    public class ListItems
    {
        public string ProfilePicture { get; set; }
    }
}
