// Stands in for banditoth.MAUI.Multilanguage: the configuration UseTranslation hands to the app.
using System.Globalization;
using System.Resources;

namespace banditoth.MAUI.Multilanguage
{
    public class TranslationConfiguration
    {
        internal ResourceManager ResourceManager { get; private set; }
        internal CultureInfo DefaultCulture { get; private set; }
        internal bool StoresLastUsedCulture { get; private set; }
        internal bool ThrowsIfNotFound { get; private set; }
        internal string NotFoundText { get; private set; } = string.Empty;
        internal bool AppendKeyToNotFoundText { get; private set; }

        public void UseResource(ResourceManager resourceManager) => ResourceManager = resourceManager;

        public void UseDefaultCulture(CultureInfo culture) => DefaultCulture = culture;

        /// <summary>True: the culture last set is kept in Preferences and used at the next start.</summary>
        public void StoreLastUsedCulture(bool store) => StoresLastUsedCulture = store;

        public void ThrowExceptionIfTranslationNotFound(bool throwException) => ThrowsIfNotFound = throwException;

        /// <summary>Text returned for a missing key, followed by the key itself when appendTranslationKey.</summary>
        public void SetTranslationNotFoundText(string text, bool appendTranslationKey)
        {
            NotFoundText = text;
            AppendKeyToNotFoundText = appendTranslationKey;
        }
    }

    public static class MauiAppBuilderExtensions
    {
        /// <summary>Configures the translator and registers it as the ITranslator singleton.</summary>
        public static MauiAppBuilder UseTranslation(this MauiAppBuilder builder, Action<TranslationConfiguration> configure)
        {
            var configuration = new TranslationConfiguration();
            configure?.Invoke(configuration);
            Translator.Current.Configure(configuration);
            builder.Services.AddSingleton<Interfaces.ITranslator>(Translator.Current);
            return builder;
        }
    }
}
