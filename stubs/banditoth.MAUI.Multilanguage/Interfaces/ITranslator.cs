// Stands in for banditoth.MAUI.Multilanguage: the translator service the app resolves.
using System.Globalization;

namespace banditoth.MAUI.Multilanguage.Interfaces
{
    public interface ITranslator
    {
        CultureInfo CurrentCulture { get; }

        string GetTranslation(string key);

        void SetCurrentCulture(CultureInfo culture);
    }
}
