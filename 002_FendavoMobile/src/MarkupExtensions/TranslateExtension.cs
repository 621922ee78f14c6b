using System;
using System.Globalization;
using System.Resources;
using Fendavo.Mobile.TranslationResources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Fendavo.Mobile.MarkupExtensions
{
    /// <summary>
    /// {i18n:Translate Text=Key}: the app's translation of Key in the current UI culture (the key
    /// itself when there is none).
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class TranslateExtension : IMarkupExtension<string>
    {
        public string Text { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrEmpty(Text))
                return string.Empty;
            return new ResourceManager(typeof(Translations)).GetString(Text, CultureInfo.CurrentUICulture) ?? Text;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
