/*
 * Builds the shortcuts popup. On construction it reads the selected profile id and asks the
 * shortcuts API for that profile's shortcuts, keeping the ones marked selected as favourites for
 * the view. It also builds a fixed table that pairs translated labels with vital-sign or folder
 * codes. When the view sets SelectedShortcut and fires ItemNavigationCommand, NavigateShortCuts
 * chooses a destination from the shortcut's Id or PageName, using that table to find the code to
 * pass. After each navigation it closes the popup.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Views.HealthParameters;
using Fendavo.Mobile.Views.MedicalRecords;
using Fendavo.Mobile.TranslationResources;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.ProjectPlus;
public class ShortCutsLandingPagePopUpViewModel : ViewModelBase, INotifyPropertyChanged
{


    /// <summary>
    /// Used to close the popup after navigating or on Close; separate from the inherited
    /// _navigationService, which pushes and pops the main pages.
    /// </summary>
    private readonly IPopupPageNavigation popupNavigation;
    /// <summary>
    /// Lookup table of translated label to code, filled in the constructor and searched by
    /// NavigateShortCuts.
    /// </summary>
    private ObservableCollection<VSCode> _items;

    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Raises this class's own PropertyChanged event, which Items, CurrentAccountId,
    /// SelectedShortcut and AllShortcuts use.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null) {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    public ObservableCollection<VSCode> Items {
        get => _items;
        set {
            if (Equals(_items, value))
                return;

            _items = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// The property is expression-bodied, so each read builds a new Command. Pressing Close first
    /// closes the popup, then also goes back one page on the main stack.
    /// </summary>
    public ICommand CloseCommand => new Command(async () =>
    {
        AppCenterHelper.AddTrackEvent("Close Button pressed in Shortcuts Landing Popup");
        await popupNavigation.GoBackAsync();
        await _navigationService.GoBackAsync();
    });

    public ICommand OpenEditPageCommand => new Command(async () =>
    {
        await OpenEditPage();
    });

    /// <summary>
    /// The command parameter is ignored. NavigateShortCuts reads SelectedShortcut instead, so the
    /// view must set it first. If it is null, the resulting exception is caught and logged.
    /// </summary>
    public ICommand ItemNavigationCommand => new Command<object>(async (item) =>
    {
        await NavigateShortCuts();
    });


    /// <summary>
    /// Each access builds a new ShortcutsApi client.
    /// </summary>
    IO.Swagger.Api.ShortcutsApi _shortcutsApi => new IO.Swagger.Api.ShortcutsApi();

    private string currentAccountId;
    /// <summary>
    /// Holds the profile id string that GetShortcuts parses as a Guid.
    /// </summary>
    public string CurrentAccountId {
        get => currentAccountId;
        set {
            if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                return;

            currentAccountId = value;
            OnPropertyChanged();
        }
    }

    private ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> userFavouriteShorcuts;
    /// <summary>
    /// Favourite shortcuts the view displays, filled by GetShortcuts.
    /// </summary>
    public ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut> UserFavouriteShorcuts {
        get => userFavouriteShorcuts;
        set {
            // Unlike the other properties, this one compares through the getter and notifies
            // through the base SetProperty rather than OnPropertyChanged.
            if (Equals(UserFavouriteShorcuts, value))
                return;

            SetProperty(ref userFavouriteShorcuts, value);
        }
    }

    private FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut selectedShortcut;
    /// <summary>
    /// The shortcut the user tapped. Its Id, PageName and Name decide where NavigateShortCuts goes.
    /// </summary>
    public FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut SelectedShortcut {
        get => selectedShortcut;
        set {
            if (Equals(selectedShortcut, value))
                return;

            selectedShortcut = value;
            OnPropertyChanged();
        }
    }

    private ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse> allShortcuts = new ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse>();
    public ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse> AllShortcuts {
        get => allShortcuts;
        set {
            if (Equals(allShortcuts, value))
                return;

            allShortcuts = value;
            OnPropertyChanged();
        }
    }

    public ShortCutsLandingPagePopUpViewModel(INavigationService navigationService, IPopupPageNavigation navigation) : base(navigationService)
    {
        // The id must be set before GetShortcuts runs, because that method parses it at its first
        // step.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        GetShortcuts();
        popupNavigation = navigation;
        UserFavouriteShorcuts = new ObservableCollection<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut>();



        // Several labels share a code. The weight/lifestyle and body fat labels both map to
        // "weight", heart rate maps to "bloodPressure", and both thyroid labels map to "thyroid".
        // Lookups go by label, so the shared codes do not clash.
        Items = new ObservableCollection<VSCode>() {
            new VSCode()
            {
                // The labels come from Translations, so matches in NavigateShortCuts depend on the
                // current language's text equalling the shortcut names returned by the API.
                ShortcutName = Translations.EditShorcutsWeightLifestyle,
                VSCodeName = "weight"
            },
new VSCode()
            {
                ShortcutName = Translations.BloodPressure,
                VSCodeName = "bloodPressure"
            },
new VSCode()
            {
                ShortcutName = Translations.BodyFatPercentage,
                VSCodeName = "weight"
            },
new VSCode()
            {
                ShortcutName = Translations.BodyTemperature,
                VSCodeName = "temperature"
            },
new VSCode()
            {
                ShortcutName = Translations.Bone_Joint,
                VSCodeName = "boneJoint"
            },
new VSCode()
            {
                ShortcutName = Translations.Cholesterol,
                VSCodeName = "cholesterol"
            },
new VSCode()
            {
                ShortcutName = Translations.Glucose,
                VSCodeName = "glucose"
            },
new VSCode()
            {
                ShortcutName = Translations.Haematology_FBC,
                VSCodeName = "FBC"
            },
new VSCode()
            {
                ShortcutName = Translations.HeadCircumference,
                VSCodeName = "headCircum"
            },
new VSCode()
            {
                ShortcutName = Translations.HeartRate,
                VSCodeName = "bloodPressure"
            },
new VSCode()
            {
                ShortcutName = Translations.Height,
                VSCodeName = "height"
            },
new VSCode()
            {
                ShortcutName = Translations.InflammationMarkers,
                VSCodeName = "inflammation"
            },
new VSCode()
            {
                ShortcutName = Translations.KidneyFunction,
                VSCodeName = "kidney"
            },
new VSCode()
            {
                ShortcutName = Translations.LiverFunction,
                VSCodeName = "liver"
            },
new VSCode()
            {
                ShortcutName = Translations.OxygenSaturation,
                VSCodeName = "Blood Oxygen"
            },
new VSCode()
            {
                ShortcutName = Translations.RespiratoryRate,
                VSCodeName = "respiratoryRate"
            },
new VSCode()
            {
                ShortcutName = Translations.Spirometry,
                VSCodeName = "spirometry"
            },
new VSCode()
            {
                ShortcutName = Translations.ThyroidAntibodies,
                VSCodeName = "thyroid"
            },
new VSCode()
            {
                ShortcutName = Translations.ThyroidFunction,
                VSCodeName = "thyroid"
            },
new VSCode()
            {
                ShortcutName = Translations.TumourMarkers,
                VSCodeName = "tumourMarkers"
            },
new VSCode()
            {
                ShortcutName = Translations.EditShorcutsDentalBiochemReports,
                VSCodeName = "BiochemReports"
            },
new VSCode()
            {
                ShortcutName = Translations.EditShorcutsDentalBraces,
                VSCodeName = "Braces"
            },
new VSCode()
            {
                ShortcutName = Translations.EditShorcutsDentalCrowns,
                VSCodeName = "Crowns"
            },
new VSCode()
            {
                ShortcutName = Translations.EditShorcutsDentalCharts,
                VSCodeName = "Charts"
            },
new VSCode()
            {
                ShortcutName = Translations.EditShorcutsDentalImplants,
                VSCodeName = "Implants"
            },
new VSCode()
            {
                ShortcutName = Translations.EditShorcutsDentalWisdomTeeth,
                VSCodeName = "WisdomTeeth"
            },
new VSCode()
            {
                ShortcutName = Translations.EditShorcutsDentalXRays.Substring(0, (Translations.EditShorcutsDentalXRays.Length - 1)),
                VSCodeName = "XRays"
            },
new VSCode()
            {
                ShortcutName = Translations.EditShorcutsDentalNotes,
                VSCodeName = "Notes"
            },
        };
    }

    /// <summary>
    /// Open EditShortCuts
    /// </summary>
    private async Task OpenEditPage()
    {
        // Opens the edit page on the main stack and only then closes the popup.
        AppCenterHelper.AddTrackEvent("Edit ShortCuts Button");
        await _navigationService.NavigateAsync(nameof(EditShortcuts));
        await popupNavigation.GoBackAsync();
    }


    /// <summary>
    /// Adds this view model under "ClassName" before handing the parameters to the base handler.
    /// Any failure is logged rather than rethrown.
    /// </summary>
    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ShortCutsLandingPagePopUpViewModel", "OnNavigatedFrom");
        }
    }
    /// <summary>
    /// Same pattern as OnNavigatedFrom: this instance is added under "ClassName" before the base
    /// handler runs, and exceptions are logged.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ShortCutsLandingPagePopUpViewModel", "OnNavigatedTo");
        }
    }

    /// <summary>
    /// This is async void, so the constructor does not wait for it. Favourites appear in the bound
    /// collection as they are added.
    /// </summary>
    private async void GetShortcuts()
    {

        try
        {
            // Guid.Parse throws on a null or malformed profile id. The outer catch logs that, and
            // the favourites stay empty.
            var response = await _shortcutsApi.GetUserShortcutsAsyncWithHttpInfo(Guid.Parse(CurrentAccountId));

            // Only a 200 response is read. Any other status leaves the favourites unchanged
            // without logging.
            if (response.StatusCode == 200)
            {
                foreach (FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponseUserShortcut item in response.Data.Shortcuts)
                {
                    // IsSelected is compared to true, so both false and null are skipped.
                    if (item.IsSelected == true)
                    {
                        try
                        {
                            UserFavouriteShorcuts.Add(item);
                        }
                        catch (Exception ex)
                        {
                            // A failure adding one item is swallowed, and the loop goes on with
                            // the next shortcut.
                            string MessageException = ex.Message;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ShortCutsLandingPagePopUpViewModel", "GetShortcuts");
        }
    }

    /// <summary>
    /// The Id check is tested first and wins over PageName. Next come the dental records and
    /// measurements branches, and every other shortcut falls through to navigating by its PageName.
    /// Each path closes the popup at the end. Any exception is logged, and the popup then stays
    /// open.
    /// </summary>
    public async Task NavigateShortCuts()
    {
        try
        {

            AppCenterHelper.AddTrackEvent($"{selectedShortcut.Name} Clicked From Shortcuts");
            // A shortcut with this fixed Id opens the medical cases list with a MedicalRecords
            // permission built here as enabled, instead of one fetched from a service.
            if (SelectedShortcut.Id == Guid.Parse("08c888ae-e605-416d-b49a-55ba3f3edcd8"))
            {
                //create new intance of GetPermissionsNewResponseFeature that is enabled
                var permisisonInstance = new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature();
                permisisonInstance.FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords;
                permisisonInstance.IsEnabled = true;

                // load MedicalCasesList page
                await _navigationService.NavigateAsync("MedicalCasesList",
                new NavigationParameters {
                    { "permission",permisisonInstance    }
                });

                await popupNavigation.GoBackAsync();
            }
            else if (SelectedShortcut.PageName == "AddDentalRecord")
            {
                //get the correct folder name by the shortcut name
                var ShortcutNameString = SelectedShortcut.Name.ToString();
                // Spaces are removed and both sides are lowercased before comparing. For example,
                // the label "Wisdom Teeth" and the name "wisdomteeth" both reduce to "wisdomteeth"
                // and match. FirstOrDefault takes the first match, or null when none match.
                var FolderName = Items.FirstOrDefault(item => item.ShortcutName.ToString().Replace(" ",
                    "").ToLower() == ShortcutNameString.ToString().Replace(" ", "").ToLower());

                // With no matching label, the popup just closes without navigating.
                if (FolderName != null)
                {
                    //create new intance of GetPermissionsNewResponseFeature that is enabled
                    var permisisonInstance = new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature();
                    permisisonInstance.FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords;
                    permisisonInstance.IsEnabled = true;


                    // The matched entry's code goes to the records list as FolderName, together
                    // with the same enabled MedicalRecords permission.
                    await _navigationService.NavigateAsync(nameof(MedicalCaseRecordsList), new NavigationParameters
                    {
                        {"FolderName",FolderName.VSCodeName },
                        {"permission",permisisonInstance    }
                    });

                    await popupNavigation.GoBackAsync();
                }
                else
                {
                    await popupNavigation.GoBackAsync();
                }
            }
            else if (SelectedShortcut.PageName == "AddMeasurements")
            {
                //get the correct folder name by the shortcut name
                var ShortcutNameString = SelectedShortcut.Name.ToString();
                // This comparison is stricter than the dental one. Only trailing whitespace is
                // trimmed, so case and inner spaces must match exactly. For example, "Height "
                // matches "Height", but "height" does not.
                VSCode? FolderName = Items.FirstOrDefault(item => item.ShortcutName.TrimEnd() == ShortcutNameString.TrimEnd());

                if (FolderName != null)
                {
                    // Body fat opens the graph with the "weight" code it shares with the
                    // weight/lifestyle label, and adds VsAction "Graph".
                    if (FolderName.ShortcutName.TrimEnd() == Translations.BodyFatPercentage)
                    {
                        await _navigationService.NavigateAsync("GraphViewPage", new NavigationParameters
                    {
                        { "VitalSignCode", FolderName.VSCodeName },
                        { "VsAction", "Graph" }
                    });
                    }
                    else if (FolderName.ShortcutName.TrimEnd() == Translations.HeadCircumference)
                    {
                        // Head circumference goes to a separate web view and passes no parameters,
                        // so its "headCircum" code is not used.
                        await _navigationService.NavigateAsync("GrowthbookWebView");
                    }
                    else
                    {
                        // Every other matched measurement opens the graph page, using that entry's
                        // code as VitalSignCode.
                        await _navigationService.NavigateAsync(nameof(GraphViewPage), new NavigationParameters
                        {
                            { "VitalSignCode", FolderName.VSCodeName }
                        });
                    }


                    await popupNavigation.GoBackAsync();
                }
                else
                {
                    await popupNavigation.GoBackAsync();
                }
            }
            else
            {
                // Any other shortcut treats PageName directly as the navigation target.
                await _navigationService.NavigateAsync(SelectedShortcut.PageName);
                await popupNavigation.GoBackAsync();
            }
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ShortCutsLandingPagePopUpViewModel", "NavigateShortCuts");
        }
    }

}
