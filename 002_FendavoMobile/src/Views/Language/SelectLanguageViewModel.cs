/*
 * Drives a language picker screen. On arrival it loads the current account's settings, then loads
 * the available languages from the API only if those settings arrived, and marks the language
 * whose id matches the stored "LanguageID" preference. Tapping a row makes it the only selected
 * entry, stores its id, culture, name and native name in Preferences, and switches the
 * translator's culture. It then calls Save, which sends the choice to the server. On status 200 or
 * 208, Save refreshes the stored account basics and subscription features, clears cached URLs and
 * resets navigation to the loading page.
 */
using System;
using System.Collections.ObjectModel; 
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.SubscriptionsServices;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Prism.Mvvm;
using Prism.Navigation;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using static IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsSaveAccountSettingsRequest;
using System.ComponentModel;
using System.Globalization;
using Prism.Ioc;
using static banditoth.MAUI.Multilanguage.Interfaces.ITranslator;

namespace Fendavo.Mobile.Views.Language
{
    /// <summary>
    /// Raises its own PropertyChanged for UserCanAct, SelectedItem and Languages, while ListItem
    /// rows notify through BindableBase.
    /// </summary>
    public class SelectLanguageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged; 
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Each access builds a new AccountsApi, so no client instance is kept between calls;
        /// LanguagesApi below works the same way.
        /// </summary>
        AccountsApi AccountsApi => new AccountsApi();
        LanguagesApi LanguagesApi => new LanguagesApi();
        readonly IAuthService AuthService;
        readonly banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator;
        /// <summary>
        /// One row of the language list. Each setter returns early when the value is unchanged, so
        /// bindings hear only real changes.
        /// </summary>
        public class ListItem : BindableBase
        {  
            private Guid _Id;

            public Guid Id
            {
                get { return _Id; }
                set
                {
                    if (_Id == value) return;
                    _Id = value;
                    OnPropertyChanged(nameof(Id));
                }
            }
            private string _Name;

            public string Name
            {
                get { return _Name; }
                set
                {
                    if (string.Equals(_Name, value)) return;
                    _Name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
            private string _NativeLanguage;

            public string NativeLanguage
            {
                get { return _NativeLanguage; }
                set
                {
                    if (string.Equals(_NativeLanguage, value)) return;
                    _NativeLanguage = value;
                    OnPropertyChanged(nameof(NativeLanguage));
                }
            }
            private string _CultureInfo;

            public string CultureInfo
            {
                get { return _CultureInfo; }
                set
                {
                    if (string.Equals(_CultureInfo, value)) return;
                    _CultureInfo = value;
                    OnPropertyChanged(nameof(CultureInfo));
                }
            }
            private bool _selected;

            public bool Selected
            {
                get { return _selected; }
                set
                {
                    if (_selected == value) return;  
                    SetProperty(ref _selected, value);
                }
            }
        }


        /// <summary>
        /// Filled by GetAccountSettings on a 200 response; GetLanguages does nothing while this is
        /// null, so a failed settings call leaves the list empty.
        /// </summary>
        IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsGetSettingsResponse _accountSettings { get; set; }
        private ListItem _selectedLanguage;
        
        public SelectLanguageViewModel(INavigationService navigation, IAuthService authService, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator ) : base(navigation)
        {
            AuthService = authService;
            this.translator = translator;
        }
         
        /// <summary>
        /// The order matters: settings must be loaded before GetLanguages, which checks them. Any
        /// exception is only logged, and the base navigation below still runs.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                await GetAccountSettings();
                await GetLanguages();
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "SelectLanguageViewModel", "OnNavigatedTo");
            }
            // The instance is added under "ClassName" before the parameters are handed to the base
            // handler; the same happens on leaving the page.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            { 
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "SelectLanguageViewModel", "OnNavigatedFrom");
            }
        }
        /// <summary>
        /// Set false while languages load or a choice is saved, and true when that work finishes.
        /// The catch blocks only log, so an exception thrown after it went false leaves it false.
        /// </summary>
        public bool UserCanAct
        {
            get => userCanAct;
            set
            {
                if (userCanAct == value) return;
                userCanAct = value;
                OnPropertyChanged("UserCanAct");
            }
        }
        /// <summary>
        /// A new Command is built on every read; it reloads the list, which still needs
        /// _accountSettings to be non-null.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await GetLanguages();
                });
            }
        }
        /// <summary>
        /// Called through ItemTappedCommand with SelectedItem. A null item throws on item.Id inside
        /// the try and is only logged.
        /// </summary>
        async void ItemTapped(ListItem item)
        {
            try
            { 
                UserCanAct = false;
                _selectedLanguage = item;
                // The lookup is by Id in the current list, so the row that gets flagged is the
                // list's own instance even if a different object was passed in.
                var obListItemection = Languages.FirstOrDefault(ol => ol.Id == item.Id);
                obListItemection.Selected = true;
                // Every other row is cleared, leaving exactly one row with Selected true.
                foreach (var f in Languages)
                {
                    if (obListItemection.Id != f.Id)
                    {
                        f.Selected = false;
                        obListItemection.Selected = true;
                    }
                }
                // Appending the row and then removing the last element takes out the copy just
                // added. For example, with 3 rows, Add makes 4 and RemoveAt(3) brings it back to 3
                // unchanged. This raises collection-change notifications without changing the
                // contents.
                Languages.Add(obListItemection);
                Languages.RemoveAt(Languages.Count - 1);
                // GetLanguages compares these stored values on the next load to preselect the row.
                Preferences.Set("LanguageID", _selectedLanguage.Id.ToString());
                Preferences.Set("LanguageCulture", _selectedLanguage.CultureInfo);
                Preferences.Set("LanguageName", _selectedLanguage.Name);
                Preferences.Set("LanguageNative", _selectedLanguage.NativeLanguage); 
                // The culture string must be a valid culture name; if it is not, the constructor
                // throws after the preferences are already written, and Save is not reached.
                translator.SetCurrentCulture(new CultureInfo(_selectedLanguage.CultureInfo));
                await Save();
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "SelectLanguageViewModel", "ItemTapped");
            }
        }
        /// <summary>
        /// The command parameter is ignored; the bound SelectedItem is used instead, so the binding
        /// must set it before the command runs.
        /// </summary>
        public ICommand ItemTappedCommand
        {
            get
            { 
                return new Command<object>(e => {
                    ItemTapped((ListItem)SelectedItem);
                });
            }
        }
        private ListItem _selectedItem;
        public ListItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (!Equals(_selectedItem, value))
                { 
                    _selectedItem = value;
                    // Raising a change for ItemTappedCommand makes bindings read the getter again
                    // and receive a fresh command.
                    OnPropertyChanged(nameof(ItemTappedCommand));
                    OnPropertyChanged(nameof(SelectedItem));
                }
            }
        }

        /// <summary>
        /// With no language chosen it just navigates back. Otherwise it posts the culture and id,
        /// and only a 200 or 208 status triggers the follow-up refresh.
        /// </summary>
        async Task Save()
        {
            try
            { 
                UserCanAct = false;
                if (_selectedLanguage != null)
                {
                    var resposne = await LanguagesApi.SaveAsyncWithHttpInfo(new FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest(null, null) { Culture = _selectedLanguage.CultureInfo, Id = _selectedLanguage.Id });

                    AppCenterHelper.AddTrackEvent("Saved " + _selectedLanguage.CultureInfo + " in profile");
                     
                    // Any other status skips the refresh and navigation, and the method only
                    // re-enables UserCanAct.
                    if (resposne.StatusCode == 200 || resposne.StatusCode == 208)
                    {
                        App.IsReloadApp = true;
                        var user = await AuthService.GetCurrentAccountBasicsAsync();
                        // Stores the user id from the response with the existing email and token,
                        // and null features; the features are filled in below when a subscription
                        // is found.
                        await AuthService.StoreCurrentAccountBasics(resposne.Data.UserId.ToString(), user.EmailAddress, user.AuthToken, null);
                        var updatedUserData = await AuthService.GetCurrentAccountBasicsAsync();
                        var subscription = await ServiceManager.Instance.SubscriptionService.GetSubscriptionAssignedToMyAccount(true);
                        if (subscription != null)
                        {
                            var featureEnableAccount = new System.Collections.Generic.List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>();
                            // Spaces are removed from each feature description, and only names
                            // defined in PermissionEnumSubscription are kept. For example, "A B"
                            // becomes "AB", which is kept only if AB is a member. The parsed value
                            // is cast to FeatureEnumEnum by its underlying number.
                            foreach (var feature in subscription.ApplicationFeatures)
                            {
                                var permission = typeof(PermissionEnumSubscription);
                                feature.DescriptionEnum = feature.DescriptionEnum?.Replace(" ", "");
                                if (Enum.IsDefined(permission, feature.DescriptionEnum))
                                {
                                    featureEnableAccount.Add(new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature(null, null)
                                    {
                                        FeatureEnum = (FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum)Enum.Parse(typeof(PermissionEnumSubscription), feature.DescriptionEnum),
                                        IsEnabled = feature.IsEnabled
                                    });
                                }
                            }
                            // Runs only when a subscription came back; otherwise the account
                            // basics keep the null features from the earlier store.
                            await AuthService.StoreCurrentAccountBasics(updatedUserData.Id, updatedUserData.EmailAddress, updatedUserData.AuthToken, featureEnableAccount); 
                        }
                        // Cached URLs are cleared and the language flag is set before navigating,
                        // because the absolute URI replaces the whole navigation stack with the
                        // loading page.
                        CacheMonkeyHelper.Current.RemoveAllUrl();
                        CacheStorageHelper.IsLanguagePUT = true;
                        await _navigationService.NavigateAsync("/NavigationPage/LoadingPage");
                    }
                }
                else
                    await _navigationService.GoBackAsync();
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "SelectLanguageViewModel", "Save");
            }
        }
        /// <summary>
        /// Only a 200 response updates _accountSettings; any other status keeps the previous value,
        /// which is null on the first visit.
        /// </summary>
        async Task GetAccountSettings()
        {
            var user = await AuthService.GetCurrentAccountBasicsAsync();
            var resposne = await AccountsApi.GetSettingsAsyncWithHttpInfo(user.Id);
            if (resposne.StatusCode == 200) 
                _accountSettings = resposne.Data;
        }
         
        /// <summary>
        /// The list is cleared only after a 200 response, so a failed call keeps the old rows. If
        /// no "LanguageID" is stored, the default is null and no row matches. language.Id.Value
        /// throws if the server sends an item with no id.
        /// </summary>
        async Task GetLanguages()
        {
            UserCanAct = false;
            if(_accountSettings != null)
            {
                var LanguageID = Preferences.Get("LanguageID", null); 
                var resposne = await LanguagesApi.GetAllAsyncWithHttpInfo();
                if (resposne.StatusCode == 200)
                {
                    Languages.Clear();
                    foreach (var language in resposne.Data.Items)
                        Languages.Add(new ListItem { Id = language.Id.Value, CultureInfo = language.CultureInfo, Name = language.Name, NativeLanguage = language.NativeLanguage, Selected = language.Id.Value.ToString() == LanguageID });
                } 
            } 
            UserCanAct = true;
        }
        /// <summary>
        /// Starts true, so the page is usable before the first load begins.
        /// </summary>
        private bool userCanAct = true;
        /// <summary>
        /// GetLanguages and ItemTapped change this collection in place; assigning a new collection
        /// through the setter raises the notification instead.
        /// </summary>
        private ObservableCollection<ListItem> _Languages = new ObservableCollection<ListItem>();
        public ObservableCollection<ListItem> Languages
        {
            get { return _Languages; }
            set
            {
                if (Equals(_Languages, value)) return;

                _Languages = value;

                OnPropertyChanged (nameof(Languages));
            }
        }
    }
}
