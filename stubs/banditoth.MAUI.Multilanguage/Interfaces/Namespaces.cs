// Stands in for banditoth.MAUI.Multilanguage: namespaces the app imports but takes nothing from.
namespace banditoth.MAUI.Multilanguage.Interfaces.ListeningObjects
{
    internal static class NamespaceMarker { }
}

namespace banditoth.MAUI.Multilanguage.ViewModel
{
    internal static class NamespaceMarker { }
}
