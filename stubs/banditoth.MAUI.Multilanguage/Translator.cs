// Stands in for banditoth.MAUI.Multilanguage: the translator that reads the app's resource in the current culture.
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace banditoth.MAUI.Multilanguage
{
    /// <summary>Reads texts from the configured resource; raises PropertyChanged(null) on a culture change so bound texts refresh.</summary>
    public class Translator : ITranslator, INotifyPropertyChanged
    {
        const string StoredCultureKey = "banditoth.MAUI.Multilanguage.LastUsedCulture";

        /// <summary>The translator the app was built with (the one markup extensions bind to).</summary>
        public static Translator Current { get; } = new Translator();

        TranslationConfiguration configuration = new TranslationConfiguration();

        public event PropertyChangedEventHandler PropertyChanged;

        public CultureInfo CurrentCulture { get; private set; } = CultureInfo.CurrentUICulture;

        /// <summary>Binding source: the text for a key in the current culture.</summary>
        public string this[string key] => GetTranslation(key);

        internal void Configure(TranslationConfiguration config)
        {
            configuration = config;
            CultureInfo culture = config.DefaultCulture ?? CultureInfo.CurrentUICulture;
            if (config.StoresLastUsedCulture)
            {
                string stored = null;
                try { stored = Preferences.Default.Get<string>(StoredCultureKey, null); } catch (Exception) { }
                if (!string.IsNullOrEmpty(stored))
                    culture = new CultureInfo(stored);
            }
            Apply(culture);
        }

        public string GetTranslation(string key)
        {
            string text = key == null ? null : configuration.ResourceManager?.GetString(key, CurrentCulture);
            if (text != null)
                return text;
            if (configuration.ThrowsIfNotFound)
                throw new KeyNotFoundException($"No translation for '{key}' in {CurrentCulture.Name}.");
            return configuration.NotFoundText + (configuration.AppendKeyToNotFoundText ? key : null);
        }

        public void SetCurrentCulture(CultureInfo culture)
        {
            Apply(culture);
            if (configuration.StoresLastUsedCulture)
            {
                try { Preferences.Default.Set(StoredCultureKey, culture.Name); } catch (Exception) { }
            }
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }

        void Apply(CultureInfo culture)
        {
            CurrentCulture = culture;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        /// <summary>Text for a key in the current culture.</summary>
        public static string Key(string key) => Current.GetTranslation(key);

        /// <summary>Text for a key in the current culture.</summary>
        public static string GetString(string key) => Current.GetTranslation(key);
    }
}
