// Stands in for banditoth.MAUI.Multilanguage: markup extensions that bind a text to the translator.
using Microsoft.Maui.Controls.Xaml;

namespace banditoth.MAUI.Multilanguage
{
    /// <summary>{multilanguage:Translation Key}: a one-way binding to the translator's text for Key, following culture changes.</summary>
    [ContentProperty(nameof(Key))]
    public class TranslationExtension : IMarkupExtension<BindingBase>
    {
        public string Key { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider) =>
            new Binding($"[{Key}]", BindingMode.OneWay, source: Translator.Current);

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    [ContentProperty(nameof(Key))]
    public class TranslateExtension : TranslationExtension { }

    [ContentProperty(nameof(Key))]
    public class LocalizeExtension : TranslationExtension { }

    [ContentProperty(nameof(Key))]
    public class ReactiveTextExtension : TranslationExtension { }
}
