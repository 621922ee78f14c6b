using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Extensions
{
    public static class ElementExtensions
    {
        /// <summary>
        /// The page that contains this element (the element itself when it is a page), or null.
        /// </summary>
        public static Page ParentPage(this Element element)
        {
            while (element != null && element is not Page)
                element = element.Parent;
            return element as Page;
        }
    }
}
