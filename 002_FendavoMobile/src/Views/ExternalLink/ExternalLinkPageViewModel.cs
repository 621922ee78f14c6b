using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Controls;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.ExternalLink
{
    /// <summary>
    /// Shows the web address passed as "ExternalLink", under the title passed as "title".
    /// </summary>
    public class ExternalLinkPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// This is a plain field, so assigning it raises no change notification.
        /// </summary>
        public WebView webView;

        private string _pageTitle = string.Empty;
        public string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Ordinal equality skips the notification when nothing changed, and that includes
                // null replacing null.
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                    return;

                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        private string _webViewURL = string.Empty;
        public string WebViewURL
        {
            get => _webViewURL;
            set
            {
                if (string.Equals(_webViewURL, value, StringComparison.Ordinal))
                    return;

                _webViewURL = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers attached yet, raising the event does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ExternalLinkPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Null parameters leave the title and address at their current values.
            if (parameters == null)
                return;
            // A missing key or a non-string value leaves the property unchanged, while an empty
            // string is still applied.
            if (parameters.ContainsKey("title") && parameters["title"] is string title)
                PageTitle = title;
            if (parameters.ContainsKey("ExternalLink") && parameters["ExternalLink"] is string url)
                WebViewURL = url;
        }
    }
}
