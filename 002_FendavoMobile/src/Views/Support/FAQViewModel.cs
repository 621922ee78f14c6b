/*
 * Holds the web address for the FAQ page and raises PropertyChanged when it changes. On each
 * navigation away from or to the page, it adds itself to the navigation parameters under
 * "ClassName" before handing them to the base view model, and reports any exception to crash
 * tracking instead of letting it escape.
 */
using Fendavo.Mobile.Helper;
using Microsoft.Maui.Controls;
using Prism.Common;
using Prism.Navigation;
using System;
using System.ComponentModel;

namespace Fendavo.Mobile.Views.Support
{
    public class FAQViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public WebView webView;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        string _url = "https://www.faqsite.example/help/";
        public string Url
        {
            get => _url;
            set
            {
                // Ordinal comparison means an identical string raises no notification, but a
                // change in letter case does.
                if (string.Equals(_url, value, StringComparison.Ordinal))
                {
                    return;
                }

                _url = value;
                // CallerMemberName fills in "Url" as the property name.
                OnPropertyChanged();
            }
        }

        public FAQViewModel(INavigationService navigation) : base(navigation) { }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // The entry is added before the base call so the base handling receives this
                // instance.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                // The exception is reported and not rethrown.
                AppCenterHelper.TrackCrashes(ex, "FAQViewModel", "OnNavigatedFrom");
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "FAQViewModel", "OnNavigatedTo");
            }
        }
    }
}
