using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Fendavo.Mobile.Helper
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// The first item matching the predicate, or default when none does.
        /// </summary>
        public static T FindFirst<T>(this ObservableCollection<T> collection, Func<T, bool> predicate)
        {
            return collection == null ? default : collection.FirstOrDefault(predicate);
        }
    }
}
