/*
 * Lets the user choose exactly six favourite shortcuts from the server's list and save that choice
 * for the account whose id is read from cache at construction. GetShortcuts loads the list and
 * splits it into the selected favourites and three category lists. AddShorcuts and RemoveShortcuts
 * move one item between the favourites and its category list, then rewrite the "(n/6)" counter.
 * Done saves the favourite ids only when exactly six distinct ones are chosen, then goes back with
 * a "ShortCuts" flag. Limit breaches open the PopUpErrorMessage popup with a screen key, and
 * exceptions in each step are logged to crash tracking, not rethrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using Fendavo.Mobile.ViewModels;
using Prism.Navigation;
using IO.Swagger.Api;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Prism.Common;
using System.Linq;
using System.Threading.Tasks;
using IO.Swagger.Model;

namespace Fendavo.Mobile.Views.ProjectPlus
{
    public class EditShortcutsViewModel : ViewModelBase
    {

        readonly IPopupPageNavigation _pageDialogService;
        /// <summary>
        /// This is an expression-bodied property, so every access builds a new ShortcutsApi; no
        /// client instance is kept between the load and save calls.
        /// </summary>
        ShortcutsApi _shortcutsApi => new ShortcutsApi();
        public EditShortcutsViewModel(INavigationService navigationService, IPopupPageNavigation pageDialogService) : base(navigationService)
        {
            _pageDialogService = pageDialogService;
            // The id is read once, here. GetShortcuts and Done both pass it to Guid.Parse, so a
            // value that is not a GUID throws there and ends up in their catch blocks.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        }
        #region Properties

        /// <summary>
        /// Starts as a shortcut built with all seven constructor arguments null, so the property is
        /// never null before it is first assigned.
        /// </summary>
        private FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut model = new FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut(null, null, null, null, null, null, null);
        public FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut Model
        {
            get { return model; }
            set
            {
                if (Equals(model, value))
                    return;

                model = value;
                OnPropertyChanged(nameof(Model));
            }
        }
        private string currentAccountId;
        public string CurrentAccountId
        {
            get => currentAccountId;
            set
            {
                if (string.Equals(currentAccountId, value))
                {
                    return;
                }

                currentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }
        #endregion
        #region ICommand  

        /// <summary>
        /// Each command property builds a new Command on every read; the command parameter arrives
        /// as object and is cast to the shortcut type inside the handler.
        /// </summary>
        public ICommand AddShorcutsCommand => new Command(async item => await AddShorcuts(item));
        public ICommand RemoveShortcutsCommand => new Command(item => RemoveShortcuts(item));
        public ICommand SaveShortcutsCommand => new Command(async () => await Done());
        public ICommand RefreshCommand => new Command(async () => await GetShortcuts());
        #endregion
        #region ObservableCollection
        private ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse> allShortcuts = new ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse>();
        public ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse> AllShortcuts
        {
            get { return allShortcuts; }
            set
            {
                if (Equals(allShortcuts, value))
                    return;

                allShortcuts = value;
                OnPropertyChanged(nameof(AllShortcuts));
            }
        }
       private ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> userFavouriteShorcuts = new ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut>();
        public ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> UserFavouriteShorcuts
        {
            get { return userFavouriteShorcuts; }
            set
            {
                if (Equals(userFavouriteShorcuts, value))
                    return;

                userFavouriteShorcuts = value;
                // Each category list setter also raises a change for RemoveShortcutsCommand, so
                // bindings re-read that property and receive a fresh Command instance.
                OnPropertyChanged(nameof(RemoveShortcutsCommand));
                OnPropertyChanged(nameof(UserFavouriteShorcuts));
            }
        }
        private ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> moreShorcuts = new ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut>();
        public ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> MoreShorcuts
        {
            get { return moreShorcuts; }
            set
            {
                if (Equals(moreShorcuts, value))
                    return;

                moreShorcuts = value;
                OnPropertyChanged(nameof(RemoveShortcutsCommand));
                OnPropertyChanged(nameof(MoreShorcuts));
            }
        }
        private ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> dentalShorcuts = new ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut>();
        public ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> DentalShorcuts
        {
            get { return dentalShorcuts; }
            set
            {
                if (Equals(dentalShorcuts, value))
                    return;

                dentalShorcuts = value;
                OnPropertyChanged(nameof(RemoveShortcutsCommand));
                OnPropertyChanged(nameof(DentalShorcuts));
            }
        }
        private ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> vitalSignsShorcuts = new ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut>();
        public ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> VitalSignsShorcuts
        {
            get { return vitalSignsShorcuts; }
            set
            {
                if (Equals(vitalSignsShorcuts, value))
                    return;

                vitalSignsShorcuts = value;
                OnPropertyChanged(nameof(RemoveShortcutsCommand));
                OnPropertyChanged(nameof(VitalSignsShorcuts));
            }
        }
        /// <summary>
        /// A public field rather than a property, so replacing it raises no change notification;
        /// Done clears and refills it before each save request.
        /// </summary>
        public ObservableCollection<Guid?> UserShortcutsListIds = new ObservableCollection<Guid?>();

        #endregion
        /// <summary>
        /// Counter text in the form "(count/6)"; "(/6)" shows no count until a selected item is
        /// loaded or an add or remove rewrites it. Four favourites gives "(4/6)".
        /// </summary>
        private string shortcutscount = "(/6)";
        public string Shortcutscount
        {
            get => shortcutscount;
            set
            {
                if (string.Equals(shortcutscount, value))
                {
                    return;
                }

                shortcutscount = value;
                OnPropertyChanged(nameof(Shortcutscount));
            }
        }
        /// <summary>
        /// Grey is the normal counter colour; AddShorcuts turns it red when an add is refused, and
        /// returning with a "goBack" parameter resets it to grey.
        /// </summary>
        private Color shortcutslabelcolor = Color.FromRgb(128, 128, 128);
        public Color ShortcutsColor
        {
            get { return shortcutslabelcolor; }
            set
            {
                if (Equals(shortcutslabelcolor, value))
                    return;

                shortcutslabelcolor = value;
                OnPropertyChanged(nameof(ShortcutsColor));
            }
        }
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {

            // A string "goBack" parameter only resets the colour and keeps the lists as they are;
            // any other arrival reloads everything from the server.
            if (parameters != null && parameters.ContainsKey("goBack") && parameters["goBack"] is string)
            {
                ShortcutsColor = Color.FromRgb(128, 128, 128);
            }
            else
            {
                await GetShortcuts();
                // Adds this view model under "ClassName" before the base handler runs, the same as
                // OnNavigatedFrom does.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);

            }
        }
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Any exception from adding the parameter or from the base handler is logged here
                // instead of escaping the async void method.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(EditShortcutsViewModel), "OnNavigatedFrom");
            }

        }
        async Task GetShortcuts()
        {
            try
            {
                // UserCanAct becomes true again once the call finishes, whether or not it
                // throws.
                UserCanAct = false;
                var result = await _shortcutsApi.GetUserShortcutsAsyncWithHttpInfo(Guid.Parse(CurrentAccountId));
                // Only a 200 response touches the lists; any other status leaves them as they
                // were. Clearing all four first keeps a refresh from duplicating entries.
                if (result.StatusCode == 200)
                {
                    UserFavouriteShorcuts.Clear();
                    MoreShorcuts.Clear();
                    VitalSignsShorcuts.Clear();
                    DentalShorcuts.Clear();
                    foreach (var item in result.Data.Shortcuts)
                    {
                        // IsSelected is compared with true, so a null value counts as not
                        // selected. The counter is rewritten per favourite added; if none is
                        // selected it keeps its previous text.
                        if (item.IsSelected == true)
                        {
                            UserFavouriteShorcuts.Add(item);
                            Shortcutscount = "(" + UserFavouriteShorcuts.Count + "/6)";
                        }
                        else
                        {
                            // Unselected items go to a list by their exact category string; an
                            // item whose category is not one of these three appears in no list.
                            switch (item.ShortcutCategory)
                            {
                                case "Others":
                                    MoreShorcuts.Add(item);
                                    break;
                                case "VitalSigns":
                                    // Three vital-sign shortcuts whose names equal these
                                    // translated texts are kept out of the pickable list.
                                    // RemoveShortcuts does not apply this check, so one removed
                                    // from the favourites does appear in VitalSignsShorcuts.
                                    if (item.Name != TranslationResources.Translations.Hospitalization && item.Name != TranslationResources.Translations.OtherTests && item.Name != TranslationResources.Translations.Measurements)
                                    {
                                        VitalSignsShorcuts.Add(item);
                                    }
                                    break;
                                case "Dental":
                                    DentalShorcuts.Add(item);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                UserCanAct = true;
                AppCenterHelper.TrackCrashes(ex, nameof(EditShortcutsViewModel), "GetShortcuts");
            }
        }
        public async Task AddShorcuts(object item)
        {
            try
            {
                var x = item as FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut;
                var popUpScreen = "editShortcutsPopupMessage";
                // At exactly six favourites the add is refused with a red counter and the popup;
                // below six the item moves. With five, an add gives "(6/6)" and the next add shows
                // the popup. The outer else covers a count above six, for example when more than
                // six arrive selected from the server.
                if (UserFavouriteShorcuts.Count <= 6)
                {
                    if (UserFavouriteShorcuts.Count == 6)
                    {
                        ShortcutsColor = Color.FromHex("#F25F5F");
                        // Call the error pop-up to restrict user from adding more than 6 shortcuts
                        await _pageDialogService.NavigateAsync("PopUpErrorMessage",
                            new NavigationParameters { { "popUpScreen", popUpScreen } });
                    }
                    else
                    {
                        UserFavouriteShorcuts.Add(x);
                        // The item is taken out of its category list by Remove, which matches with
                        // Equals; an item of any other category is only added to the favourites.
                        if (x.ShortcutCategory == "Others")
                        {
                            MoreShorcuts.Remove(x);
                        }
                        else if(x.ShortcutCategory == "VitalSigns")
                        {
                            VitalSignsShorcuts.Remove(x);
                        }
                        else if(x.ShortcutCategory == "Dental")
                        {
                            DentalShorcuts.Remove(x);
                        }
                        // modify shortcut counts
                        Shortcutscount = "(" + UserFavouriteShorcuts.Count + "/6)";
                    }
                }
                else
                {
                    ShortcutsColor = Color.FromHex("F25F5F");
                    // Call the error pop-up to restrict user from adding more than 6 shortcuts
                    await _pageDialogService.NavigateAsync("PopUpErrorMessage",
                        new NavigationParameters { { "popUpScreen", popUpScreen } });
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(EditShortcutsViewModel), "AddShorcuts");
            }

        }
        public void RemoveShortcuts(object item)
        {
            try
            {
                var x = item as FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut;
                // The reverse of AddShorcuts: the item is appended to the end of its category
                // list, so that list's order can differ from the server's until the next refresh.
                UserFavouriteShorcuts.Remove(x);
                if (x.ShortcutCategory == "Others")
                {
                    MoreShorcuts.Add(x);
                }
                else if(x.ShortcutCategory == "VitalSigns")
                {
                    VitalSignsShorcuts.Add(x);
                }
                else if(x.ShortcutCategory == "Dental")
                {
                    DentalShorcuts.Add(x);
                }
                // modify shortcut counts
                Shortcutscount = "(" + UserFavouriteShorcuts.Count + "/6)";
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(EditShortcutsViewModel), "RemoveShortcuts");
            }
        }
        private async Task Done()
        {
            try
            {
                // The chosen names are tracked before any check, so this event is sent even when
                // the save is then refused.
                AppCenterHelper.AddTrackEvent("ShortCuts Edit", "Chosen Shortcuts", string.Join(", ", UserFavouriteShorcuts.Distinct().Select(n => n.Name)));
                UserShortcutsListIds.Clear();
                var popUpScreen = "editShortcutsMinimumSelectionPopup";
                // Distinct uses the shortcut type's own equality, so duplicate entries collapse.
                // With five distinct items the minimum-selection popup shows; with six the save
                // runs; with seven neither branch runs and nothing happens.
                var distinctShortcutsList = UserFavouriteShorcuts.Distinct().ToList();
                if (distinctShortcutsList.Count < 6)
                {
                    // Call the error pop-up to restrict user from not selecting 6 shortcuts
                    await _pageDialogService.NavigateAsync("PopUpErrorMessage",
                        new NavigationParameters { { "popUpScreen", popUpScreen } });
                }
                else if (distinctShortcutsList.Count == 6)
                {
                    foreach (var x in distinctShortcutsList)
                    {
                        UserShortcutsListIds.Add(x.Id);
                    }
                    // The request is built with a null argument and then given ShortcutIds, a copy
                    // of the ids in the favourites' order.
                    var result = await _shortcutsApi.SaveUserShortcutsAsyncWithHttpInfo(Guid.Parse(CurrentAccountId), new IO.Swagger.Model.FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest(null) { ShortcutIds = UserShortcutsListIds.ToList() });
                    if (result.StatusCode == 200)
                    {
                        // Navigation back happens only on a 200 response, carrying "ShortCuts" as
                        // true; any other status leaves the user on this page with no message.
                        await _navigationService.GoBackAsync(new NavigationParameters { { "ShortCuts", true } });
                        
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(EditShortcutsViewModel), "Done");
            }
        }
    }
}
