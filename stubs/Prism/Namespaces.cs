// Stands in for Prism and DryIoc: namespaces the app imports without using anything from them,
// and DryIoc.ImTools' FindFirst.
namespace Prism.AppModel
{
    internal static class Placeholder { }
}

namespace Prism.Modularity
{
    internal static class Placeholder { }
}

namespace Prism.Maui
{
    internal static class Placeholder { }
}

namespace Prism.Navigation.Xaml
{
    internal static class Placeholder { }
}

namespace Prism.Navigation.TabbedPages
{
    internal static class Placeholder { }
}

namespace DryIoc.ImTools
{
    public static class ArrayTools
    {
        /// <summary>The first item that matches, or the default when none does.</summary>
        public static T FindFirst<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            foreach (var item in source)
                if (predicate(item))
                    return item;
            return default;
        }
    }
}
