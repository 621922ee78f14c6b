/*
 * Loads the available languages from the API, shows them in a picker and saves the user's choice
 * before moving on. GetLanguages fills two parallel collections: display strings go into
 * LanguagesSource and the full items go into Languages, so LanguageSelectedIndex points at the
 * same language in both. LanguageSelected runs through LanguageSelectedCommand; it copies the
 * chosen item into Model, saves its id, culture, name and native name to Preferences, and switches
 * the translator at once. Next runs through NextCommand; it reads the saved culture back, applies
 * it to the current thread and the translator, then navigates on, so a selection must be saved
 * before Next can succeed. Errors in these steps are sent to AppCenterHelper instead of being
 * thrown.
 */
using Fendavo.Mobile.Helper;
using banditoth.MAUI.Multilanguage.Interfaces;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.InAppBilling;
using CommunityToolkit.Maui.Behaviors;
using RestSharp;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.Accounts
{
    public class LanguageSelectionViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem model = new FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem();
        private ObservableCollection<string> languagesSource = new ObservableCollection<string>();
        private ObservableCollection<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem> languages = new ObservableCollection<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem>();
        private ICommand _TapTitleCommand;
        private int _LanguageSelectedIndex;
        private bool _isWorking;
               
        /// <summary>
        /// Injected through the constructor; LanguageSelected and Next both set its culture.
        /// </summary>
        readonly ITranslator translator1;

        /// <summary>
        /// Builds a new API client on every access, so no client state is kept between calls.
        /// </summary>
        private LanguagesApi LanguagesApi
        {
            get
            {
                return new LanguagesApi();
            }
        }

        public ICommand TapTitleCommand
        {
            get { return this._TapTitleCommand; }
            set
            {
                if (Equals(this._TapTitleCommand, value))
                {
                    return;
                }

                this._TapTitleCommand = value;
                this.OnPropertyChanged("TapTitleCommand");
            }
        }

        public FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem Model
        {
            get => this.model;
            set
            {
                if (Equals(this.model, value))
                {
                    return;
                }

                this.model = value;
                // Also signals LanguageSelectedCommand, whose getter builds a new Command on each
                // read, so bound views pick up a fresh instance.
                this.OnPropertyChanged("LanguageSelectedCommand");
                this.OnPropertyChanged("Model");
            }
        }

        public int LanguageSelectedIndex
        {
            get { return this._LanguageSelectedIndex; }
            set
            {
                if (this._LanguageSelectedIndex == value)
                    return;
                this._LanguageSelectedIndex = value;
                this.OnPropertyChanged("LanguageSelectedCommand");
                this.OnPropertyChanged("LanguageSelectedIndex");
            }
        }

        public ICommand NextCommand
        {
            get
            {
                // A new command is built on each read. The async lambda is not awaited by its
                // caller, so errors are handled only by the catch inside Next.
                return new Command(async () =>
                {
                    await Next();
                });
            }
        }

        public ICommand LanguageSelectedCommand
        {
            get
            {
                return new Command(() =>
                {
                    LanguageSelected();
                });
            }
        }
 
        public ObservableCollection<string> LanguagesSource
        {
            get => this.languagesSource;
            set
            {
                if (Equals(this.languagesSource, value))
                {
                    return;
                }

                this.languagesSource = value;
                this.OnPropertyChanged("LanguagesSource");
            }
        }

        public ObservableCollection<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem> Languages
        {
            get => this.languages;
            set
            {
                if (Equals(this.languages, value))
                {
                    return;
                }

                this.languages = value;
                this.OnPropertyChanged("LanguageSelectedCommand");
                this.OnPropertyChanged("Languages");
            }

        }

        /// <summary>
        /// Bound flag that lets the user act or blocks them; it is false while GetLanguages waits
        /// on the API.
        /// </summary>
        public bool UserCanAct
        {
            get => this._isWorking;
            set
            {
                if (this._isWorking == value) return;
                this._isWorking = value;
                this.OnPropertyChanged("UserCanAct");
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("UserCanAct"));
            }
        }

        //Main Constructor Of Class
        public LanguageSelectionViewModel(INavigationService navigationService, ITranslator translator) : base(navigationService)
        {
            this.translator1 = translator;
            // Starts a load without awaiting it; OnNavigatedTo loads the list again when the page
            // is shown.
            GetLanguages();            
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private async Task Next()
        {
            try
            {
                // Reads the culture saved by LanguageSelected. If none was saved, the default is
                // null, the CultureInfo constructor throws, the catch logs it and no navigation
                // happens.
                string languageCulture = Microsoft.Maui.Storage.Preferences.Get("LanguageCulture", null);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(languageCulture);
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(languageCulture);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(languageCulture);
                // Passes the thread culture that was just set, so the translator and the thread
                // use the same culture.
                translator1.SetCurrentCulture(System.Threading.Thread.CurrentThread.CurrentCulture);
                CacheStorageHelper.IsLangaugeSelectioRequired(false);
                // The leading slash makes this an absolute Prism navigation, which replaces the
                // navigation stack instead of pushing onto it.
                await _navigationService.NavigateAsync("/NavigationPage/ChangeLanguageWebview");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LanguageSelectionViewModel", "Next");
            }
        }

        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Hands this view model to the next page under the key ClassName before the base
                // handling runs.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LanguageSelectionViewModel", "OnNavigatedFrom");
            }
        }

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Waits for the reload, so the list is filled before the parameter is added and the
            // base handling runs.
            await GetLanguages();
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        
        private async Task GetLanguages()
        {
            try
            {                
                // Blocks the user while the list loads. If the call throws, the catch below
                // unblocks the user again.
                this.UserCanAct = false;
                IO.Swagger.Client.ApiResponse<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse> Languages = await this.LanguagesApi.GetAllAsyncWithHttpInfo();

                // Only a 200 response refreshes the lists; any other status keeps the previous
                // entries and still unblocks the user.
                if (Languages.StatusCode == 200)
                {
                    // Both collections are cleared together so their indexes stay aligned with
                    // each other and with LanguageSelectedIndex.
                    this.LanguagesSource.Clear();
                    this.Languages.Clear();
                    
                    for (int i = 0; i < Languages.Data.Items.Count; i++)
                    {
                        FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem item = Languages.Data.Items[i];
                        
                        // The display text joins the name and the native name; for example, Name
                        // "A" and NativeLanguage "B" give "A, B".
                        this.LanguagesSource.Add((item.Name + ", " + item.NativeLanguage).ToString());
                        this.Languages.Add(item);
                    }
                }

                this.UserCanAct = true;
                this._isWorking = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LanguageSelectionViewModel", "GetLanguages");
                this.UserCanAct = true;
            }
        }
            
        private void LanguageSelected()
        {
            try
            {
                // -1 means nothing is selected. An index past the end of Languages throws, and the
                // catch below logs it.
                if (this.LanguageSelectedIndex != -1)
                {
                    this.Model = this.Languages[this.LanguageSelectedIndex];
                    // These keys are read later; Next uses LanguageCulture to set the thread
                    // culture.
                    Microsoft.Maui.Storage.Preferences.Set("LanguageID", (this.Model.Id).ToString());
                    Microsoft.Maui.Storage.Preferences.Set("LanguageCulture", this.Model.CultureInfo);
                    Microsoft.Maui.Storage.Preferences.Set("LanguageName", this.Model.Name);
                    Microsoft.Maui.Storage.Preferences.Set("LanguageNative", this.Model.NativeLanguage);
                    // Switches the translator right away, so the page shows the chosen language
                    // before Next is pressed.
                    translator1.SetCurrentCulture(new System.Globalization.CultureInfo(this.Model.CultureInfo));
                    AppCenterHelper.AddTrackEvent("LanguageSelection.: Select: Language: " + this.Model.Name + "+ " + this.Model.CultureInfo);
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LanguageSelectionViewModel", "LanguageSelected");
            }
        }
    }
}
